/*
 * Issues a fresh random five-letter code and the current time, each passed through
 * CoreFun.ECrypto, along with URL-encoded copies of both. GetImageBySN later decrypts this pair,
 * checks that the code has five characters, and rejects a timestamp more than two minutes old.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

using NClay.Web.Service;

namespace NClay.Web.Actions
{
    [ActionMapper("NClay_GetImageSN")]
    public class GetImageSN : Presenter
    {
        private const string mSeed = "abcdefghijklmnopqrstuvwxyz";
        private string _key;
        private string _datekey;
        private string _encodekey;
        private string _encodedatekey;
        [OutputXml]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        [OutputXml]
        public string DateKey
        {
            get { return _datekey; }
            set { _datekey = value; }
        }
        [OutputXml]
        public string EncodeKey
        {
            get { return _encodekey; }
            set { _encodekey = value; }
        }
        [OutputXml]
        public string EncodeDateKey
        {
            get { return _encodedatekey; }
            set { _encodedatekey = value; }
        }
        protected override void OnExecute()
        {
            base.OnExecute();
            // Key and DateKey must be assigned before their encoded forms, because each UrlEncode
            // call reads the value just stored.
            Key = CreateSeed();
            EncodeKey = Context.Server.UrlEncode(Key);
            // The time is stored as DateTime.ToString text, which GetImageBySN reads back with
            // DateTime.Parse.
            DateKey = CoreFun.ECrypto(DateTime.Now.ToString());
            EncodeDateKey = Context.Server.UrlEncode(DateKey);
        }
        public static string CreateSeed()
        {
            string s = "";
            int n;
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                // Runs for i = 1 through 5, so the plain code is always exactly five letters.
                for (int i = 1; i < 6; i++)
                {
                    r.GetBytes(buffer);
                    // The random 32-bit value is cut to 0–999 and then to an index from 0 to 25.
                    // For example, 123456 becomes 456, then 14, which picks 'o'.
                    n = (int)(BitConverter.ToUInt32(buffer, 0) % 1000);
                    s += mSeed.Substring(n % mSeed.Length, 1);
                }
            }
            return CoreFun.ECrypto(s);
        }
    }
}
