using System.Collections.Specialized;
using System.Web;

namespace NClay.Web.Helpers
{
    /// <summary>
    /// 写Html帮助类 of a page
    /// </summary>
    public class HtmlHelper
    {
        public const string SORT_KEY = "sort";

        private IFormContext mContext;

        public HtmlHelper(IFormContext context)
        {
            mContext = context;
        }

        /// <summary>
        /// Writes to the response the URL of the current page with its query string, the value
        /// of "sort" replaced by field, encoded for an HTML attribute.
        /// </summary>
        /// <param name="field">排序字段</param>
        public void WriteDataPage(string field)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(mContext.Request.QueryString.ToString());
            query[SORT_KEY] = field;
            mContext.Response.Write(HttpUtility.HtmlAttributeEncode(mContext.Request.Path + "?" + query.ToString()));
        }
    }
}
