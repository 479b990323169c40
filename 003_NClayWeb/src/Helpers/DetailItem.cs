using System;

namespace NClay.Web.Helpers
{
    /// <summary>
    /// One row of a DetailsView: the caption, and the input of the source's property Field.
    /// </summary>
    public class DetailItem<T>
    {
        private string mCaption;
        private string mField;
        private ValidatorType mValidator = ValidatorType.String;
        private bool mDisplay = true;
        private Action<DetailItemArgs<T>> mItemBlock;
        private string mCss;
        private bool mReadOnly;
        private string mReadOnlyCss;
        private int mWidth = 200;

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get { return mCaption; }
            set { mCaption = value; }
        }

        /// <summary>
        /// 属性名
        /// </summary>
        public string Field
        {
            get { return mField; }
            set { mField = value; }
        }

        /// <summary>
        /// 验证类型
        /// </summary>
        public ValidatorType Validator
        {
            get { return mValidator; }
            set { mValidator = value; }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        /// <summary>
        /// 自定义输入
        /// </summary>
        public Action<DetailItemArgs<T>> ItemBlock
        {
            get { return mItemBlock; }
            set { mItemBlock = value; }
        }

        public string Css
        {
            get { return mCss; }
            set { mCss = value; }
        }

        /// <summary>
        /// 只读
        /// </summary>
        public bool ReadOnly
        {
            get { return mReadOnly; }
            set { mReadOnly = value; }
        }

        public string ReadOnlyCss
        {
            get { return mReadOnlyCss; }
            set { mReadOnlyCss = value; }
        }

        /// <summary>
        /// 宽度(px)
        /// </summary>
        public int Width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }

        /// <summary>
        /// 获取当前值; "" for a null source or value
        /// </summary>
        public string Value(T source)
        {
            if (source == null)
                return "";
            return Convert.ToString(typeof(T).GetProperty(Field).GetValue(source, null));
        }
    }
}
