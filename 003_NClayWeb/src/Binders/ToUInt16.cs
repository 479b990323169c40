/*
 * Parses ushort; negative values and those above 65535 fail.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成ushort
    /// </summary>
    public class ToUInt16 : ToValue<ushort>
    {
        public ToUInt16() : base(ushort.TryParse)
        {
        }
    }
}
