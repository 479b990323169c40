/*
 * Splits on commas, so "a,,b" gives {"a", "", "b"}; empty items succeed.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成string[]
    /// </summary>
    public class ToStringArray : ToArray<string>
    {
        public ToStringArray() : base(new ToString())
        {
        }
    }
}
