using System;

namespace NClay.Web.Service
{
    /// <summary>
    /// 只有标注了 OutputXmlAttribute 的属性才会输出到 XML中
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OutputXmlAttribute : Attribute
    {
    }
}
