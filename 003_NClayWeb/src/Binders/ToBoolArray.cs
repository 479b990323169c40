/*
 * Converts comma-joined request values to bool[]; one unparsable item fails all.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成bool[]
    /// </summary>
    public class ToBoolArray : ToArray<bool>
    {
        public ToBoolArray() : base(new ToBool())
        {
        }
    }
}
