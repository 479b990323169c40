/*
 * Parses long with long.TryParse; overflow fails rather than wrapping around.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成long
    /// </summary>
    public class ToLong : ToValue<long>
    {
        public ToLong() : base(long.TryParse)
        {
        }
    }
}
