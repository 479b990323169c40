using System.Web;

namespace NClay.Web.Binders
{
    /// <summary>
    /// The first file posted with the current request; fails when none was.
    /// </summary>
    public class UpLoadFile : IStringConverter
    {
        public object ConvertTo(string value, out bool succeeded)
        {
            HttpFileCollection files = HttpContext.Current.Request.Files;
            succeeded = files.Count > 0;
            return succeeded ? new File(files[0]) : null;
        }
    }
}
