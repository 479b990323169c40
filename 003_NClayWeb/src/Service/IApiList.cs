using System.Web;

namespace NClay.Web.Service
{
    /// <summary>
    /// Webapi生成方法
    /// </summary>
    public interface IApiList
    {
        /// <summary>
        /// 写XML类描述
        /// </summary>
        /// <param name="stream">Xml输出流</param>        
        /// <param name="context">当前Http上下文</param>
        void Render(System.IO.Stream stream, HttpContext context);

    }
}
