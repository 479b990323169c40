/*
 * Parses request values with bool.TryParse, accepting True or False in any case.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成bool
    /// </summary>
    public class ToBool : ToValue<bool>
    {
        public ToBool() : base(bool.TryParse)
        {
        }
    }
}
