using System.Data;

namespace NClay.Data
{
    /// <summary>
    /// 自增主键: read back with SELECT @@IDENTITY after the insert
    /// </summary>
    public class MSSQL_IDENTITY_SEQUENCE : ISequence
    {
        public bool BeforeInsert
        {
            get { return false; }
        }

        public object GetValue(IDbConnection connection)
        {
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT @@IDENTITY";
                return cmd.ExecuteScalar();
            }
        }
    }
}
