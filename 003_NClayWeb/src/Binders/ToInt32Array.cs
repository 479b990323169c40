/*
 * Comma-joined values to int[]; "1,x" fails and returns null.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成int[]
    /// </summary>
    public class ToInt32Array : ToArray<int>
    {
        public ToInt32Array() : base(new ToInt32())
        {
        }
    }
}
