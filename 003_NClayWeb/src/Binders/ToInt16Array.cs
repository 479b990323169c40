/*
 * Comma-joined values to short[], so "1,2,3" gives {1, 2, 3}.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成short[]
    /// </summary>
    public class ToInt16Array : ToArray<short>
    {
        public ToInt16Array() : base(new ToInt16())
        {
        }
    }
}
