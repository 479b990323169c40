/*
 * Parses ulong with ulong.TryParse; negative numbers fail the conversion.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成ulong
    /// </summary>
    public class ToULong : ToValue<ulong>
    {
        public ToULong() : base(ulong.TryParse)
        {
        }
    }
}
