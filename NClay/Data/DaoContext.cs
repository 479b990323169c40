/*
 * Runs the data layer's SQL. Load and Add build their own statements from an entity's
 * EntityMapper, while Query, Execute and Scalar run text built elsewhere. Each call opens its own
 * connection from the lazily made provider factory and ConfigConnectionString, and disposes it
 * before returning. Values travel as ? marks, which CreateCommand turns into numbered parameters
 * in order. Values read back pass through ChangeType before they are set on properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Xml;
using NClay.Data.Expressions;

namespace NClay.Data
{
    /// <summary>
    /// 数据访问上下文. The ADO.NET provider is the DbProviderFactory type named by
    /// &lt;Data provider="..."/&gt; in the NClay section of the application's config, OleDb when
    /// there is none.
    /// </summary>
    public static class DaoContext
    {
        /// <summary>
        /// OpenConnection reads this anew on every call, so setting it redirects all later
        /// statements.
        /// </summary>
        private static string mConfigConnectionString;

        /// <summary>
        /// Created on the first use of Factory and then reused for every connection.
        /// </summary>
        private static DbProviderFactory mFactory;

        private static IDictionary<Type, ISequence> mIDSequence = new Dictionary<Type, ISequence>();

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConfigConnectionString
        {
            get { return mConfigConnectionString; }
            set { mConfigConnectionString = value; }
        }

        /// <summary>
        /// 实体类型的主键生成器
        /// </summary>
        public static IDictionary<Type, ISequence> IDSequence
        {
            get { return mIDSequence; }
        }

        /// <summary>
        /// 载入程序集中的实体映射
        /// </summary>
        public static void AddAssembly(Assembly assembly)
        {
            // Building each mapper here makes attribute errors, such as two properties sharing a
            // column name, surface now instead of at the first query.
            foreach (Type type in assembly.GetTypes())
            {
                // Passing inherit as true also takes in classes whose base class carries the
                // attribute.
                if (CoreFun.GetTypeAttributes<Mappings.TableMapperAttribute>(type, true).Length > 0)
                    EntityMapper.Get(type);
            }
        }

        /// <summary>
        /// 按主键载入实体; default(T) when no row has that key
        /// </summary>
        public static T Load<T>(object id) where T : new()
        {
            EntityMapper mapper = EntityMapper.Get(typeof(T));
            // For table Note with key ID, this becomes SELECT * FROM [Note] WHERE [ID]=@p0, with
            // @p0 holding id.
            string sql = "SELECT * FROM " + Expression.Quote(mapper.Table) + " WHERE " + Expression.Quote(mapper.Key) + "=?";
            IList<T> items = Query<T>(sql, new object[] { id });
            // If several rows match, only the first one read is returned.
            return items.Count > 0 ? items[0] : default(T);
        }

        /// <summary>
        /// 添加实体; the key comes from the sequence registered in IDSequence for its type, else
        /// from its PrimaryKeyAttribute.Sequence, else as it is set.
        /// </summary>
        public static void Add(object entity)
        {
            EntityMapper mapper = EntityMapper.Get(entity.GetType());
            ISequence sequence;
            // A sequence registered in IDSequence wins. Otherwise a new instance of the
            // attribute's type is made for each Add.
            if (!IDSequence.TryGetValue(entity.GetType(), out sequence) && mapper.Sequence != null)
                sequence = (ISequence)Activator.CreateInstance(mapper.Sequence);
            using (DbConnection conn = OpenConnection())
            {
                PropertyHandler key = mapper.Key == null ? null : mapper.Columns[mapper.Key];
                // A key made before the insert is set on the entity first, converted to the
                // property type, so the column loop below writes it like any other column.
                if (sequence != null && sequence.BeforeInsert)
                    key.Set(entity, ChangeType(sequence.GetValue(conn), key.Property.PropertyType));
                List<string> names = new List<string>();
                List<string> marks = new List<string>();
                List<object> values = new List<object>();
                foreach (KeyValuePair<string, PropertyHandler> column in mapper.Columns)
                {
                    // A key that the database makes is left out of the column list, so the
                    // database fills it in.
                    if (column.Value == key && sequence != null && !sequence.BeforeInsert)
                        continue;
                    names.Add(Expression.Quote(column.Key));
                    marks.Add("?");
                    // A null property value is sent as DBNull by CreateCommand.
                    values.Add(column.Value.Get(entity));
                }
                string sql = "INSERT INTO " + Expression.Quote(mapper.Table) + " (" + string.Join(",", names.ToArray())
                    + ") VALUES (" + string.Join(",", marks.ToArray()) + ")";
                using (DbCommand cmd = CreateCommand(conn, sql, values))
                {
                    cmd.ExecuteNonQuery();
                }
                // The value is read back on the same connection as the insert, which session-bound
                // queries such as SELECT @@IDENTITY depend on.
                if (sequence != null && !sequence.BeforeInsert)
                    key.Set(entity, ChangeType(sequence.GetValue(conn), key.Property.PropertyType));
            }
        }

        internal static IList<T> Query<T>(string sql, IList<object> values) where T : new()
        {
            EntityMapper mapper = EntityMapper.Get(typeof(T));
            List<T> result = new List<T>();
            using (DbConnection conn = OpenConnection())
            using (DbCommand cmd = CreateCommand(conn, sql, values))
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    T item = new T();
                    // Result columns with no mapped property are skipped. Names are matched
                    // without regard to case, through the mapper's dictionary.
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyHandler handler;
                        // A NULL column leaves the property at its default.
                        if (mapper.Columns.TryGetValue(reader.GetName(i), out handler) && !reader.IsDBNull(i))
                            handler.Set(item, ChangeType(reader.GetValue(i), handler.Property.PropertyType));
                    }
                    result.Add(item);
                }
            }
            return result;
        }

        internal static int Execute(string sql, IList<object> values)
        {
            using (DbConnection conn = OpenConnection())
            using (DbCommand cmd = CreateCommand(conn, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        internal static object Scalar(string sql, IList<object> values)
        {
            using (DbConnection conn = OpenConnection())
            using (DbCommand cmd = CreateCommand(conn, sql, values))
            {
                object result = cmd.ExecuteScalar();
                // An aggregate over no rows gives DBNull, which is returned here as null.
                return result == DBNull.Value ? null : result;
            }
        }

        private static DbProviderFactory Factory
        {
            get
            {
                if (mFactory == null)
                {
                    XmlNode data = FrameWorkConfigHandler.Config.Data;
                    string name = data == null ? null : data.Attributes["provider"].Value;
                    // Passing true to Type.GetType makes an unknown type name fail at once.
                    // Passing nonPublic as true to CreateInstance also allows a factory that has a
                    // non-public parameterless constructor.
                    mFactory = CoreFun.IsEmpty(name)
                        ? System.Data.OleDb.OleDbFactory.Instance
                        : (DbProviderFactory)Activator.CreateInstance(Type.GetType(name, true), true);
                }
                return mFactory;
            }
        }

        private static DbConnection OpenConnection()
        {
            DbConnection conn = Factory.CreateConnection();
            conn.ConnectionString = ConfigConnectionString;
            // The connection is returned already open, and the caller disposes it with using.
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Each ? of the text becomes the parameter @pN holding values[N].
        /// </summary>
        private static DbCommand CreateCommand(DbConnection conn, string sql, IList<object> values)
        {
            DbCommand cmd = conn.CreateCommand();
            // For "A=? AND B=?", the parts are "A=", " AND B=" and "", which give the text "A=@p0
            // AND B=@p1".
            string[] parts = sql.Split('?');
            System.Text.StringBuilder text = new System.Text.StringBuilder(parts[0]);
            for (int i = 1; i < parts.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + (i - 1);
                // values needs one entry for each ? mark, or the index throws. A null entry
                // becomes DBNull.
                p.Value = values[i - 1] ?? DBNull.Value;
                cmd.Parameters.Add(p);
                text.Append(p.ParameterName).Append(parts[i]);
            }
            cmd.CommandText = text.ToString();
            return cmd;
        }

        private static object ChangeType(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            // A value that already fits is kept as it is. Otherwise it is converted, for example a
            // long 4 for an int? property becomes the int 4.
            return type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
