/*
 * Binds every file posted with the current request as a List of File, whatever the request value
 * is.
 */
using System.Collections.Generic;
using System.Web;

namespace NClay.Web.Binders
{
    /// <summary>
    /// Every file posted with the current request.
    /// </summary>
    public class UpLoadFileList : IStringConverter
    {
        public object ConvertTo(string value, out bool succeeded)
        {
            HttpFileCollection files = HttpContext.Current.Request.Files;
            List<File> result = new List<File>();
            for (int i = 0; i < files.Count; i++)
            {
                result.Add(new File(files[i]));
            }
            // This never fails: with no posted files the result is an empty list, unlike
            // UpLoadFile.
            succeeded = true;
            return result;
        }
    }
}
