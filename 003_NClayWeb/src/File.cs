using System.IO;
using System.Web;

namespace NClay.Web
{
    /// <summary>
    /// 上传的文件, bound by the UpLoadFile and UpLoadFileList converters
    /// </summary>
    public class File
    {
        private HttpPostedFile mPostedFile;

        public File(HttpPostedFile postedfile)
        {
            mPostedFile = postedfile;
        }

        /// <summary>
        /// 客户端文件名
        /// </summary>
        public string FileName
        {
            get { return mPostedFile.FileName; }
        }

        /// <summary>
        /// MIME类型
        /// </summary>
        public string ContentType
        {
            get { return mPostedFile.ContentType; }
        }

        /// <summary>
        /// 文件内容
        /// </summary>
        public Stream InputStream
        {
            get { return mPostedFile.InputStream; }
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        public void SaveAs(string filename)
        {
            mPostedFile.SaveAs(filename);
        }
    }
}
