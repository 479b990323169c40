/*
 * Parses DateTime with DateTime.TryParse, so the format follows the current culture.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成System.DateTime
    /// </summary>
    public class ToDateTime : ToValue<System.DateTime>
    {
        public ToDateTime() : base(System.DateTime.TryParse)
        {
        }
    }
}
