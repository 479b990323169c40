using System.Xml;

namespace NClay.Web.Service
{
     /// <summary>
    /// 属性输出（适合XML和JSON输出）
    /// </summary>
    public interface IPrpertyWriter
    {
        /// <summary>
        /// IQueryable属性输出
        /// </summary>
        /// <param name="writer">输出流</param>
        /// <param name="name">属性名</param>
        /// <param name="value">值</param>
        void Write(XmlWriter writer, string name, object value);

    }
}
