/*
 * Checks the data layer against a SQLite table. The constructor runs before each test, making a
 * new file with notes a, b and c, and a note d that has only its ID. It then points DaoContext at
 * that file. Note maps the table through attributes, and Note.Mapper supplies the fields that
 * queries are built from.
 */
using System;
using System.IO;
using System.Linq;
using NClay.Data;
using NClay.Data.Expressions;
using NClay.Data.Mappings;
using Xunit;

namespace NClay.Tests
{
    [TableMapper(Name = "Note")]
    public class Note
    {
        private string mID;
        private string mTitle;
        private int mScore;
        private DateTime mCreateDate;

        /// <summary>
        /// IDSequence holds nothing for Note, so Add falls back to this sequence type.
        /// </summary>
        [PrimaryKey(Name = "ID", Sequence = typeof(GUID_STRING_SEQUENCE))]
        public string ID
        {
            get { return mID; }
            set { mID = value; }
        }

        [Column("Title")]
        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        [Column("Score")]
        public int Score
        {
            get { return mScore; }
            set { mScore = value; }
        }

        [Column("CreateDate")]
        public DateTime CreateDate
        {
            get { return mCreateDate; }
            set { mCreateDate = value; }
        }

        /// <summary>
        /// Has no field for CreateDate, so queries cannot filter on it, although rows still load
        /// it.
        /// </summary>
        public class Mapper : Table
        {
            public Mapper() : base("Note")
            {
                ID = new StringField("ID", this);
                Title = new StringField("Title", this);
                Score = new NumberField("Score", this);
            }

            public StringField ID { get; }
            public StringField Title { get; }
            public NumberField Score { get; }
        }
    }

    /// <summary>
    /// The data layer's rules, each test on its own SQLite file.
    /// </summary>
    public class DataLayerTests
    {
        /// <summary>
        /// Shared by all tests, because fields only carry names.
        /// </summary>
        private static readonly Note.Mapper N = new Note.Mapper();

        public DataLayerTests()
        {
            string file = Path.Combine(TestData.NewFolder(), "notes.db");
            TestData.Sqlite(file, "CREATE TABLE Note (ID nvarchar(36) PRIMARY KEY, Title nvarchar(50), Score int, CreateDate datetime);"
                + "INSERT INTO Note VALUES ('a', 'one', 1, '2020-01-01 00:00:00');"
                + "INSERT INTO Note VALUES ('b', 'two', 2, '2020-01-02 00:00:00');"
                + "INSERT INTO Note VALUES ('c', 'three', 3, '2020-01-03 00:00:00');"
                + "INSERT INTO Note (ID) VALUES ('d');");
            // The static connection string is replaced for each test, so every test sees only its
            // own file.
            DaoContext.ConfigConnectionString = "Data Source=" + file;
        }

        private static string[] Ids(System.Collections.Generic.IEnumerable<Note> notes)
        {
            return notes.Select(n => n.ID).ToArray();
        }

        [Fact]
        public void ConditionsJoinWithAndAndOrderDescending()
        {
            // This becomes ([Score]>@p0) AND ([Score]<@p1) with the values 1 and 3, which only b
            // matches.
            Assert.Equal(new[] { "b" }, Ids((N.Score > 1 & N.Score < 3).List<Note>()));
            // d's NULL Score fails the <> comparison under SQL rules, so only c and a remain.
            Assert.Equal(new[] { "c", "a" }, Ids((N.Score != 2).List<Note>(N.Score.DESC)));
            // An empty Expression has no WHERE clause. SQLite sorts NULL last when descending, so
            // d comes last.
            Assert.Equal(new[] { "c", "b", "a", "d" }, Ids(new Expression().List<Note>(N.Score.DESC)));
        }

        [Fact]
        public void LoadOfAMissingKeyGivesNull()
        {
            Assert.Null(DaoContext.Load<Note>("zz"));
            Assert.Equal("two", DaoContext.Load<Note>("b").Title);
        }

        [Fact]
        public void AddFillsTheKeyFromTheGuidSequence()
        {
            Note note = new Note { Title = "four", Score = 4, CreateDate = new DateTime(2021, 5, 6, 7, 8, 9) };
            DaoContext.Add(note);
            // The Guid string from GUID_STRING_SEQUENCE has 36 characters, and Add has written it
            // back into note.ID.
            Assert.Equal(36, note.ID.Length);
            Note loaded = DaoContext.Load<Note>(note.ID);
            Assert.Equal(new object[] { "four", 4, note.CreateDate }, new object[] { loaded.Title, loaded.Score, loaded.CreateDate });
        }

        [Fact]
        public void NullColumnsLeaveTheirDefaults()
        {
            // Title, Score and CreateDate are all NULL in the row, so Query leaves their defaults
            // in place.
            Note note = DaoContext.Load<Note>("d");
            Assert.Equal(new object[] { null, 0, DateTime.MinValue }, new object[] { note.Title, note.Score, note.CreateDate });
            // SUM over only a NULL gives NULL, which Scalar turns into null.
            Assert.Null((N.ID == "d").SumOf<Note>(N.Score));
        }

        [Fact]
        public void QuotesInValuesAreSentAsParameters()
        {
            DaoContext.Add(new Note { Title = "O'Brien" });
            // The quotes are sent as parameter data, so the text is compared as a plain string and
            // matches nothing.
            Assert.Equal(0, (N.Title == "x' OR '1'='1").CountOf<Note>());
            Assert.Equal(1, (N.Title == "O'Brien").CountOf<Note>());
            (N.Title == "O'Brien").Edit<Note>(N.Title.Set("it's"), N.Score.Set(9));
            // MaxOf returns the provider's own value type, hence Convert.ToInt32.
            Assert.Equal(9, Convert.ToInt32((N.Title == "it's").MaxOf<Note>(N.Score)));
            (N.Title == "it's").Delete<Note>();
            // The added note has been deleted, which leaves the four rows from setup.
            Assert.Equal(4, new Expression().CountOf<Note>());
        }
    }
}
