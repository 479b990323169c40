/*
 * Builds and caches, once for each entity type, the table name, key column, key sequence type, and
 * a map from column names to property handlers. All of this is read from public instance
 * properties. Get is the only way to obtain a mapper, and it serialises creation under a lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NClay.Data.Mappings;

namespace NClay.Data
{
    /// <summary>
    /// The table, key and columns of one entity type, read once from its TableMapper, PrimaryKey
    /// and Column attributes.
    /// </summary>
    internal class EntityMapper
    {
        /// <summary>
        /// Shared across threads and guarded by the lock in Get.
        /// </summary>
        private static Dictionary<Type, EntityMapper> mMappers = new Dictionary<Type, EntityMapper>();

        private string mTable;
        private string mKey;
        private Type mSequence;
        /// <summary>
        /// With OrdinalIgnoreCase, "Title" and "TITLE" count as one column, so mapping both throws
        /// in Add.
        /// </summary>
        private Dictionary<string, PropertyHandler> mColumns = new Dictionary<string, PropertyHandler>(StringComparer.OrdinalIgnoreCase);

        private EntityMapper(Type type)
        {
            TableMapperAttribute[] tables = CoreFun.GetTypeAttributes<TableMapperAttribute>(type, true);
            if (tables.Length == 0)
                throw new NClayException(type.FullName + " has no TableMapperAttribute!");
            mTable = tables[0].Name;
            foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ColumnAttribute[] columns = CoreFun.GetPropertyAttributes<ColumnAttribute>(pi, true);
                if (columns.Length == 0)
                    continue;
                // Only the first ColumnAttribute on a property is used. A PrimaryKeyAttribute also
                // counts, because it derives from ColumnAttribute.
                mColumns.Add(columns[0].Name, new PropertyHandler(pi));
                // If several properties carry a primary key, the last one read sets Key and
                // Sequence.
                PrimaryKeyAttribute key = columns[0] as PrimaryKeyAttribute;
                if (key != null)
                {
                    mKey = key.Name;
                    mSequence = key.Sequence;
                }
            }
        }

        public static EntityMapper Get(Type type)
        {
            lock (mMappers)
            {
                EntityMapper result;
                if (!mMappers.TryGetValue(type, out result))
                {
                    // If the constructor throws, nothing is cached, so the next call tries again.
                    result = new EntityMapper(type);
                    mMappers.Add(type, result);
                }
                return result;
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string Table
        {
            get { return mTable; }
        }

        /// <summary>
        /// 主键列名, null when the entity has none
        /// </summary>
        public string Key
        {
            get { return mKey; }
        }

        /// <summary>
        /// PrimaryKeyAttribute.Sequence
        /// </summary>
        public Type Sequence
        {
            get { return mSequence; }
        }

        /// <summary>
        /// 列名 -> 属性, the key included; names compare without case
        /// </summary>
        public Dictionary<string, PropertyHandler> Columns
        {
            get { return mColumns; }
        }
    }
}
