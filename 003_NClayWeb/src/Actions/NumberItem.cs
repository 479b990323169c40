using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace NClay.Web.Actions
{
    /// <summary>
    /// 验证码图片: the code and the image as GIF bytes, taken at once because the image is
    /// disposed right after.
    /// </summary>
    internal class NumberItem
    {
        private string mValue;
        private byte[] mData;

        public NumberItem(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Gif);
                mData = stream.ToArray();
            }
        }

        /// <summary>
        /// 验证码
        /// </summary>
        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        /// <summary>
        /// GIF数据
        /// </summary>
        public byte[] Data
        {
            get { return mData; }
        }
    }
}
