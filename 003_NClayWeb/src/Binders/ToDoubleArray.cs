/*
 * Comma-joined values to double[], so "1,2" gives {1.0, 2.0}.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成double[]
    /// </summary>
    public class ToDoubleArray : ToArray<double>
    {
        public ToDoubleArray() : base(new ToDouble())
        {
        }
    }
}
