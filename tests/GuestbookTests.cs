/*
 * Drives the running guestbook over HTTP and checks its pages against the SQLite file behind them.
 * All tests here share one GuestbookHost through the class fixture, and with it one database. Each
 * test therefore either clears the table first or puts back what it changed.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Xunit;

namespace NClay.Tests
{
    /// <summary>
    /// The guestbook and the service page, served by nginx and mono-fastcgi-server4.
    /// </summary>
    public class GuestbookTests : IClassFixture<GuestbookHost>
    {
        private GuestbookHost mHost;

        public GuestbookTests(GuestbookHost host)
        {
            mHost = host;
        }

        /// <summary>
        /// Posts a message to AddLW.aspx with the field names under the "leaveword." prefix,
        /// derives the e-mail from the nickname, and returns the response body.
        /// </summary>
        private string AddWord(string title, string nickname)
        {
            return mHost.Post("AddLW.aspx", new NameValueCollection
            {
                { "leaveword.Title", title },
                { "leaveword.NickName", nickname },
                { "leaveword.EMail", nickname + "@example.org" },
                { "leaveword.Content", "content of " + title }
            });
        }

        [Fact]
        public void AddedMessagesAreListedNewestFirstWithGuidKeys()
        {
            // Empties the table so the listing holds only the two rows added here, whatever
            // earlier tests left behind.
            TestData.Sqlite(mHost.Database, "DELETE FROM LeaveWord;");
            Assert.DoesNotContain("class=\"item\"", mHost.Get("leaveword.aspx"));
            Assert.Contains("留言已添加", AddWord("第一", "ann"));
            AddWord("second & more", "bob");
            string page = mHost.Get("leaveword.aspx");
            // The later post must be listed first, and its ampersand and the angle brackets around
            // the e-mail must arrive HTML-encoded.
            Assert.Matches("(?s)<h3>second &amp; more</h3>\\s*<p>bob &lt;bob@example.org&gt; .*<h3>第一</h3>\\s*<p>ann", page);
            // sqlite3 prints one line per row; 36 is the length of a GUID in hyphenated text form,
            // 32 hex digits plus 4 hyphens.
            Assert.Equal("36\n36\n", TestData.Sqlite(mHost.Database, "SELECT length(LWID) FROM LeaveWord;"));
        }

        [Fact]
        public void AFailedAddAnswersWithTheError()
        {
            // Renaming the table makes the insert fail, so the add page must answer with the
            // database's error message.
            TestData.Sqlite(mHost.Database, "ALTER TABLE LeaveWord RENAME TO Kept;");
            try
            {
                Assert.Contains("no such table: LeaveWord", AddWord("lost", "cat"));
            }
            finally
            {
                // Restores the table even when the assertion fails, because later tests use the
                // same database.
                TestData.Sqlite(mHost.Database, "ALTER TABLE Kept RENAME TO LeaveWord;");
            }
        }

        [Fact]
        public void ServiceListsTheActionsAndTheirDetail()
        {
            // The API listing links each action to its detail page, and each detail page lists
            // properties with their Input/Output marks and types.
            string list = mHost.Get("service.aspx?do=api");
            Assert.Contains("do=api&detial=nclay_getimagesn>", list);
            Assert.Contains("do=api&detial=nclay_getimagebysn>", list);
            string detail = mHost.Get("service.aspx?do=api&detial=nclay_getimagesn");
            Assert.Contains("<li>[Input][Output]EncodeDateKey:System.String</li>", detail);
            Assert.Contains("<li>[Input]DateKey:System.String</li>", mHost.Get("service.aspx?do=api&detial=nclay_getimagebysn"));
        }

        [Fact]
        public void CaptchaKeysGiveAGifAndATamperedKeyAnError()
        {
            string xml = mHost.Get("service.aspx?do=NClay_GetImageSN");
            // Groups 1 and 2 capture EncodeKey and EncodeDateKey, which the image request then
            // takes as Key and DateKey.
            Match keys = Regex.Match(xml, "<Result><Key>.+</Key><DateKey>.+</DateKey><EncodeKey>(.+)</EncodeKey><EncodeDateKey>(.+)</EncodeDateKey><Exception /></Result>");
            Assert.True(keys.Success, xml);
            string type;
            byte[] gif = mHost.GetBytes("service.aspx?do=NClay_GetImageBySN&Key=" + keys.Groups[1].Value + "&DateKey=" + keys.Groups[2].Value, out type);
            Assert.Equal("image/gif", type);
            Assert.Equal("GIF8", System.Text.Encoding.ASCII.GetString(gif, 0, 4));
            // Prefixing the key with AAAA must turn the image request into an XML error instead of
            // a picture; the pattern allows a leading byte-order mark.
            string refused = mHost.Get("service.aspx?do=NClay_GetImageBySN&Key=AAAA" + keys.Groups[1].Value + "&DateKey=" + keys.Groups[2].Value);
            Assert.Matches("^\uFEFF?<Result><Exception>.+</Exception></Result>$", refused);
        }
    }
}
