/*
 * Parses short; values outside -32768 to 32767 fail rather than wrap.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成short
    /// </summary>
    public class ToInt16 : ToValue<short>
    {
        public ToInt16() : base(short.TryParse)
        {
        }
    }
}
