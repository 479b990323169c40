/*
 * Serves the root route: one action loads every stored leave word, newest first, into the view
 * context, and the other stamps a posted entry with the current time and inserts it.
 */
using NClay;
using NClay.Web;
using NClay.Data;
using NClay.Data.Expressions;
using System; 
using System.Collections;
using System.Collections.Generic;

using NClay.Data.Mappings;

namespace MVCSample
{
    [Controller("~/")]
    public class RootController : ControllerBase
    {

        public void leaveword()
        {
            Expression d = new Expression();
            IList<LeaveWord> items = d.List<LeaveWord>( ModelContext.LeaveWord.CreateDate.DESC );
            this.Context["items"] = items;
        }


        public void AddLW(LeaveWord leaveword)
        {
            this.Context.Catch(e=>
            {
                // The server time replaces any value the client sent.
                leaveword.CreateDate = DateTime.Now;
                DaoContext.Add( leaveword );
            });
            this.Context.OutException();
        }
    }
}
