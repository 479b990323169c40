/*
 * Caches one ObjectPropertyWriter per type, so each type's property list is built once and shared
 * by every later write.
 */
using System;
using System.Collections.Generic;

namespace NClay.Web.Service
{
    /// <summary>
    /// One ObjectPropertyWriter per type, made on first use.
    /// </summary>
    internal class ObjectPropertyWriterFactory
    {
        private static Dictionary<Type, ObjectPropertyWriter> mWriters = new Dictionary<Type, ObjectPropertyWriter>();

        public static IPrpertyWriter GetWriter(Type type)
        {
            // The lock covers lookup and insert together, because Dictionary is not safe for
            // concurrent writes and Add throws on a duplicate key.
            lock (mWriters)
            {
                ObjectPropertyWriter result;
                if (!mWriters.TryGetValue(type, out result))
                {
                    result = new ObjectPropertyWriter(type);
                    mWriters.Add(type, result);
                }
                return result;
            }
        }
    }
}
