/*
 * Comma-joined values to float[]; an empty item like "1,,2" fails the whole array.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成float[]
    /// </summary>
    public class ToFloatArray : ToArray<float>
    {
        public ToFloatArray() : base(new ToFloat())
        {
        }
    }
}
