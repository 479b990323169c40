namespace NClay.Web.Binders
{
    /// <summary>
    /// 转换成string; only a missing value fails
    /// </summary>
    public class ToString : IStringConverter
    {
        public object ConvertTo(string value, out bool succeeded)
        {
            succeeded = value != null;
            return value;
        }
    }
}
