using System.IO;

namespace NClay.Web.Helpers
{
    /// <summary>
    /// 写Html标签
    /// </summary>
    public interface IHtmlHelper
    {
        /// <summary>
        /// 渲染Html
        /// </summary>
        /// <param name="writer">Html writer</param>
        void Render(TextWriter writer);

        /// <summary>
        /// 控件的ID
        /// </summary>
        string ControlID { get; set; }
    }
}
