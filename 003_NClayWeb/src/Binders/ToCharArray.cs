/*
 * Comma-joined single characters to char[], so "a,b" gives {'a','b'}.
 */
namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成char[]
    /// </summary>
    public class ToCharArray : ToArray<char>
    {
        public ToCharArray() : base(new ToChar())
        {
        }
    }
}
