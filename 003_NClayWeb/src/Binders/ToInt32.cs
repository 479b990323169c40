/*
 * Parses int with int.TryParse; a decimal such as "1.5" fails.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成int
    /// </summary>
    public class ToInt32 : ToValue<int>
    {
        public ToInt32() : base(int.TryParse)
        {
        }
    }
}
