/*
 * Comma-joined values to uint[], so "7,8" gives {7, 8}.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成uint[]
    /// </summary>
    public class ToUInt32Array : ToArray<uint>
    {
        public ToUInt32Array() : base(new ToUInt32())
        {
        }
    }
}
