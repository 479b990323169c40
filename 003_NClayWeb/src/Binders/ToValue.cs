namespace NClay.Web.Binders
{
    /// <summary>
    /// Converts a request value with a TryParse method of T; a missing value or one that does not
    /// parse fails, so the target keeps the value it had.
    /// </summary>
    public abstract class ToValue<T> : IStringConverter
    {
        public delegate bool TryParseHandler(string value, out T result);

        private TryParseHandler mTryParse;

        protected ToValue(TryParseHandler tryparse)
        {
            mTryParse = tryparse;
        }

        public object ConvertTo(string value, out bool succeeded)
        {
            T result = default(T);
            succeeded = value != null && mTryParse(value, out result);
            return result;
        }
    }
}
