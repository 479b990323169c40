/*
 * Parses char with char.TryParse; anything but exactly one character fails.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成char
    /// </summary>
    public class ToChar : ToValue<char>
    {
        public ToChar() : base(char.TryParse)
        {
        }
    }
}
