/*
 * Lets a user control reach the page it sits on: every member casts Page to IFormContext and
 * forwards to it. A control placed on a page that does not implement IFormContext throws
 * InvalidCastException on first use.
 */
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using NClay.Data;
using NClay;


namespace NClay.Web
{
    public class BaseControl : UserControl
    {
        public IFormContext MVCContext
        {
            get { return (IFormContext)Page; }
        }

        public object this[string key]
        {
            get { return MVCContext[key]; }
            set { MVCContext[key] = value; }
        }

        public T GetData<T>(string key)
        {
            return MVCContext.GetData<T>(key);
        }

        /// <summary>
        /// Same lookup as the page indexer; a missing value sets isnull and gives default(T).
        /// </summary>
        public T GetData<T>(string key, ref bool isnull)
        {
            object result = this[key];
            isnull = (result == null);
            // A stored value of a type other than T throws InvalidCastException here; it does not
            // set isnull.
            return isnull ? default(T) : (T)result;
        }

        public Helpers.HtmlHelper HtmlHelper
        {
            get
            {
                return MVCContext.HtmlHelper;
            }
        }
    }
}
