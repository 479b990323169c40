using System;
using System.Web;
using NClay.Data;

namespace MVCSample
{
    /// <summary>
    /// The application of Global.asax.
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            //配置数据库字符串: MVCSample.MDB in the application folder, a SQLite file here
            DaoContext.ConfigConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Server.MapPath("~/MVCSample.MDB");

            DaoContext.AddAssembly(typeof(Global).Assembly);
        }
    }
}
