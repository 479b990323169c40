/*
 * Comma-joined values to sbyte[], so "-1,5" gives {-1, 5}.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成sbyte[]
    /// </summary>
    public class ToSbyteArray : ToArray<sbyte>
    {
        public ToSbyteArray() : base(new ToSbyte())
        {
        }
    }
}
