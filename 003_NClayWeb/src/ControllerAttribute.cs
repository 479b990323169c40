using System;

namespace NClay.Web
{
    /// <summary>
    /// The folder, such as "~/", whose pages the controller's public methods serve: the page
    /// ~/name.aspx runs the method name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ControllerAttribute : Attribute
    {
        private string mPath;

        public ControllerAttribute(string path)
        {
            mPath = path;
        }

        /// <summary>
        /// 页面目录
        /// </summary>
        public string Path
        {
            get { return mPath; }
        }
    }
}
