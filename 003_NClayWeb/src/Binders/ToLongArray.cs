/*
 * Comma-joined values to long[]; an empty request value fails, not an empty array.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成long[]
    /// </summary>
    public class ToLongArray : ToArray<long>
    {
        public ToLongArray() : base(new ToLong())
        {
        }
    }
}
