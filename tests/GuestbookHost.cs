/*
 * Runs a private copy of the sample guestbook for the web tests. The constructor copies the sample
 * folder into a new temporary folder and removes the copied database file. It then picks a free
 * loopback port, starts start.sh on it and polls leaveword.aspx until the site answers. After
 * that, Get, GetBytes and Post send requests under Url, and Dispose stops the script.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NClay.Tests
{
    /// <summary>
    /// The guestbook started by its start.sh, from a copy of 001_MVCSample with a fresh database,
    /// on a free port of 127.0.0.1; stopped when disposed.
    /// </summary>
    public class GuestbookHost : IDisposable
    {
        private Process mProcess;

        public GuestbookHost()
        {
            AppDir = TestData.NewFolder();
            TestData.Run("cp", "-r \"" + Path.Combine(TestData.Root, "001_MVCSample") + "/.\" \"" + AppDir + "\"", AppDir, "");
            // Removes the database file that came with the copy, so the site does not start on
            // data copied from the checkout.
            File.Delete(Database);
            // Binding to port 0 makes the system pick an unused port; the listener is stopped
            // right away so start.sh can bind the same number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            mProcess = Process.Start(new ProcessStartInfo("bash", "start.sh " + port + " \"" + AppDir + "\"") { UseShellExecute = false, WorkingDirectory = AppDir });
            // Each failed request with i below 120 waits 500 ms, so the wait is about 60 seconds
            // at most; the 121st failure, at i = 120, escapes the filter and the constructor
            // throws that WebException.
            for (int i = 0; ; i++)
            {
                try
                {
                    Get("leaveword.aspx");
                    break;
                }
                catch (WebException) when (i < 120)
                {
                    Thread.Sleep(500);
                }
            }
        }

        public string AppDir { get; }
        public string Url { get; }
        public string Database { get { return Path.Combine(AppDir, "MVCSample.MDB"); } }

        public string Get(string path)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return client.DownloadString(Url + path);
            }
        }

        public byte[] GetBytes(string path, out string contentType)
        {
            using (WebClient client = new WebClient())
            {
                byte[] result = client.DownloadData(Url + path);
                contentType = client.ResponseHeaders["Content-Type"];
                return result;
            }
        }

        public string Post(string path, NameValueCollection form)
        {
            using (WebClient client = new WebClient())
            {
                return Encoding.UTF8.GetString(client.UploadValues(Url + path, form));
            }
        }

        public void Dispose()
        {
            // TERM lets start.sh stop both servers.
            TestData.Run("kill", "-TERM " + mProcess.Id, AppDir, "");
            // Blocks until the bash process running start.sh has exited, so disposal does not
            // return while it is still shutting down.
            mProcess.WaitForExit();
        }
    }
}
