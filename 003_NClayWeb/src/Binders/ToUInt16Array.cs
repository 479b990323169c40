/*
 * Comma-joined values to ushort[]; one out-of-range item fails all.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成ushort[]
    /// </summary>
    public class ToUInt16Array : ToArray<ushort>
    {
        public ToUInt16Array() : base(new ToUInt16())
        {
        }
    }
}
