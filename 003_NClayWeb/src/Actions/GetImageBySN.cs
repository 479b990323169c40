/*
 * Serves a GIF image for an encrypted code and timestamp, the Key and DateKey pair that GetImageSN
 * produces. Both values are decrypted with CoreFun.DCrypto and checked before the image bytes are
 * written straight to the response.
 */
using System;
using System.Web;
using System.Web.SessionState;

using NClay.Web.Service;

namespace NClay.Web.Actions
{
    [ActionMapper("NClay_GetImageBySN")]
    public class GetImageBySN : Presenter
    {
        private string _key;
        private string _datekey;
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public string DateKey
        {
            get { return _datekey; }
            set { _datekey = value; }
        }
        protected override void OnGet()
        {
            string s1 = CoreFun.DCrypto(Key);
            // Only a five-character decrypted key is accepted, matching the five letters
            // CreateSeed generates; any other length throws.
            if (s1.Length != 5) throw new Exception("非法请求");
            DateTime d = DateTime.Parse(CoreFun.DCrypto(DateKey));
            // A DateKey issued at 10:00 is accepted until 10:02 and rejected after that.
            // DateTime.Parse throws first if the decrypted text is not a date.
            if ((DateTime.Now - d).TotalMinutes > 2) throw new Exception("非法请求");
            NumberItem item = NumberImageFactory.Get(s1);
            // Clears buffered output so only the image bytes go out under the GIF content type.
            Context.Response.Clear();
            Context.Response.ContentType = "image/gif";
            Context.Response.BinaryWrite(item.Data);
            Context.Response.Flush();
            Context.Response.End();
            base.OnGet();
        }
    }
}
