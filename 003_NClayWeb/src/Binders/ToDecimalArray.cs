/*
 * Comma-joined values to decimal[]; each item must parse or all fail.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成decimal[]
    /// </summary>
    public class ToDecimalArray : ToArray<decimal>
    {
        public ToDecimalArray() : base(new ToDecimal())
        {
        }
    }
}
