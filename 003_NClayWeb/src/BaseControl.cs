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
            // Valid only when the hosting page implements IFormContext; otherwise the cast throws.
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
        /// Same lookup as the page indexer; for value types isnull is never set to true.
        /// </summary>
        public T GetData<T>(string key, ref bool isnull)
        {
            T result = (T)this[key];
            isnull = (result == null);
            return result;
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
