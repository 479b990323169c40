/*
 * Wraps one public property of a presenter, so that PresenterBinder can read its name and reach
 * the handler that gets and sets its value.
 */
namespace NClay.Web
{
    /// <summary>
    /// 一个Presenter属性
    /// </summary>
    public class ActionParameter
    {
        private PropertyHandler mPropertyHandler;

        public ActionParameter(PropertyHandler handler)
        {
            mPropertyHandler = handler;
        }

        /// <summary>
        /// 参数名
        /// </summary>
        public string Name
        {
            get { return mPropertyHandler.Property.Name; }
        }

        public PropertyHandler PropertyHandler
        {
            get { return mPropertyHandler; }
        }
    }
}
