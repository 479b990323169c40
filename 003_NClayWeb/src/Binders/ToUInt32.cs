/*
 * Parses uint with uint.TryParse; negative numbers fail the conversion.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成uint
    /// </summary>
    public class ToUInt32 : ToValue<uint>
    {
        public ToUInt32() : base(uint.TryParse)
        {
        }
    }
}
