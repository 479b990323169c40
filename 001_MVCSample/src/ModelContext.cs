/*
 * Maps the LeaveWord table to a serializable entity with one virtual property per column, and
 * nests a Mapper whose typed field objects (a "*" field plus one per column) stand for those
 * columns when building queries such as orderings. ModelContext creates one Mapper in a static
 * initializer and hands it out, so callers write ModelContext.LeaveWord.CreateDate instead of
 * constructing mappers.
 */
using NClay;
using NClay.Web;
using NClay.Data;
using NClay.Data.Expressions;
using System; 

using NClay.Data.Mappings;

namespace MVCSample
{
    [System.Serializable]
    [TableMapper(Name="LeaveWord")]
    public class LeaveWord
    {

        private string mLWID;
        /// <summary>
        /// RootController.AddLW never assigns LWID; the attribute links this key to the
        /// GUID_STRING_SEQUENCE type.
        /// </summary>
        [PrimaryKey(Name="LWID",Sequence=typeof(GUID_STRING_SEQUENCE))]
		public virtual string LWID
        {
            get { return mLWID;	}	
            set { mLWID = value; }	
        }


        private string mTitle;
        [Column(Name="Title")]
		public virtual string Title
        {
            get { return mTitle;	}	
            set { mTitle = value; }	
        }


        private string mNickName;
        [Column(Name="NickName")]
		public virtual string NickName
        {
            get { return mNickName;	}	
            set { mNickName = value; }	
        }


        private string mEMail;
        [Column(Name="EMail")]
		public virtual string EMail
        {
            get { return mEMail;	}	
            set { mEMail = value; }	
        }


        private string mContent;
        [Column(Name="Content")]
		public virtual string Content
        {
            get { return mContent;	}	
            set { mContent = value; }	
        }


        private DateTime mCreateDate;
        /// <summary>
        /// DateTime cannot be null, so an unset value is DateTime.MinValue; AddLW overwrites it
        /// with the local time, and the list action sorts on it.
        /// </summary>
        [Column(Name="CreateDate")]
		public virtual DateTime CreateDate
        {
            get { return mCreateDate;	}	
            set { mCreateDate = value; }	
        }


		public LeaveWord()
		{
		}



    /// <summary>
    /// The table name passed to the base constructor and each field name below must match the
    /// TableMapper and Column names on the entity, or queries will name columns the table lacks.
    /// </summary>
    public class Mapper : Table 
    {
        public Mapper() : base("LeaveWord") 
        {
                    // The "*" field stands for every column at once.
                    this.mAll = new ObjectField("*", this );
                    this.mLWID = new StringField("LWID", this );
                    this.mTitle = new StringField("Title", this );
                    this.mNickName = new StringField("NickName", this );
                    this.mEMail = new StringField("EMail", this );
                    this.mContent = new StringField("Content", this );
                    this.mCreateDate = new DateTimeField("CreateDate", this );
        } 

        private ObjectField mAll;
        public virtual ObjectField All
        {
            get { return this.mAll; }	
        }
        private StringField mLWID;
        public virtual StringField LWID
        {
            get { return this.mLWID; }	
        }
        private StringField mTitle;
        public virtual StringField Title
        {
            get { return this.mTitle; }	
        }
        private StringField mNickName;
        public virtual StringField NickName
        {
            get { return this.mNickName; }	
        }
        private StringField mEMail;
        public virtual StringField EMail
        {
            get { return this.mEMail; }	
        }
        private StringField mContent;
        public virtual StringField Content
        {
            get { return this.mContent; }	
        }
        private DateTimeField mCreateDate;
        public virtual DateTimeField CreateDate
        {
            get { return this.mCreateDate; }	
        }
    }




    }

public class ModelContext
{

    /// <summary>
    /// Built once when ModelContext is first used and then shared by every caller.
    /// </summary>
    private static LeaveWord.Mapper mLeaveWord = new LeaveWord.Mapper();
    
    public static LeaveWord.Mapper LeaveWord
    {
	
        get { return mLeaveWord;	}
	
	}
}
}
