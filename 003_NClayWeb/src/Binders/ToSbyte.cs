/*
 * Parses sbyte; values outside -128 to 127 fail the conversion.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成sbyte
    /// </summary>
    public class ToSbyte : ToValue<sbyte>
    {
        public ToSbyte() : base(sbyte.TryParse)
        {
        }
    }
}
