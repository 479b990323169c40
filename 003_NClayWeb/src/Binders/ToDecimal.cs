/*
 * Parses decimal with decimal.TryParse under the current culture's number format.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成decimal
    /// </summary>
    public class ToDecimal : ToValue<decimal>
    {
        public ToDecimal() : base(decimal.TryParse)
        {
        }
    }
}
