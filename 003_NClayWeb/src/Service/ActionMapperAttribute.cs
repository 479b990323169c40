using System;

namespace NClay.Web.Service
{
    /// <summary>
    /// The name by which service.aspx?do=NAME reaches a presenter; names match without case.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionMapperAttribute : Attribute
    {
        private string mName;

        public ActionMapperAttribute(string name)
        {
            mName = name;
        }

        /// <summary>
        /// Action名称
        /// </summary>
        public string Name
        {
            get { return mName; }
        }
    }
}
