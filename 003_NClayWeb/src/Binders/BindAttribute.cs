using System;

namespace NClay.Web.Binders
{
    /// <summary>
    /// Marks a view property that FormContext.CreateInstance binds on its own, from the values
    /// named with Prefix, as the type Service when that is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BindAttribute : Attribute
    {
        private string mPrefix;
        private Type mService;

        /// <summary>
        /// 绑定前缀
        /// </summary>
        public string Prefix
        {
            get { return mPrefix; }
            set { mPrefix = value; }
        }

        /// <summary>
        /// 绑定的类型
        /// </summary>
        public Type Service
        {
            get { return mService; }
            set { mService = value; }
        }
    }
}
