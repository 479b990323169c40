namespace NClay.Web.Binders
{
    /// <summary>
    /// Converts a comma-joined request value (NameValueCollection joins repeated keys so) into a
    /// T[], each item by the item converter; the whole value fails when one item does.
    /// </summary>
    public abstract class ToArray<T> : IStringConverter
    {
        private IStringConverter mItemConverter;

        protected ToArray(IStringConverter itemconverter)
        {
            mItemConverter = itemconverter;
        }

        public object ConvertTo(string value, out bool succeeded)
        {
            succeeded = false;
            if (value == null)
                return null;
            string[] items = value.Split(',');
            T[] result = new T[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                result[i] = (T)mItemConverter.ConvertTo(items[i], out succeeded);
                if (!succeeded)
                    return null;
            }
            return result;
        }
    }
}
