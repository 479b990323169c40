/*
 * Comma-joined values to ulong[], each item converted by ToULong.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成ulong[]
    /// </summary>
    public class ToULongArray : ToArray<ulong>
    {
        public ToULongArray() : base(new ToULong())
        {
        }
    }
}
