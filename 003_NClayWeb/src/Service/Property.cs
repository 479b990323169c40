/*
 * Wraps one reflected property, keeping its name, a PropertyHandler built from it, and a writer
 * chosen by the property's type. Init sorts the type into a value, dictionary, enumerable or
 * object category, records that category in Type, and sets the matching writer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;

namespace NClay.Web.Service
{
    class Property
    {
        private string mName;
        private PropertyHandler mHandler;
        /// <summary>
        /// Every branch of Init overwrites this default.
        /// </summary>
        private PropertyValueType mType = PropertyValueType.ValueType;
        private IPrpertyWriter mWriter;

        public Property(PropertyInfo pi)
        {
            Init(pi);
        }

        public string Name
        {
            get { return mName; }
        }

        public PropertyHandler Handler
        {
            get { return mHandler; }
        }

        private void Init(PropertyInfo pi)
        {
            mName = pi.Name;
            mHandler = new PropertyHandler(pi);
            // This check comes first because string implements IEnumerable and would otherwise get
            // the enumerable writer.
            if (pi.PropertyType.IsValueType || pi.PropertyType == typeof(string))
            {
                mType = PropertyValueType.ValueType;
                Writer = new ValueTypePropertyWriter();
            }
            else if (pi.PropertyType.GetInterface("IDictionary`2") != null || pi.PropertyType.GetInterface("IDictionary") != null)
            {
                // Dictionaries are tested before IEnumerable because they implement it too. The
                // name IDictionary`2 matches the generic IDictionary<TKey,TValue>.
                mType = PropertyValueType.IDictionary;
                Writer = new IDictionaryPropertyWriter();
            }
            else if (pi.PropertyType.GetInterface("IEnumerable") != null)
            {
                mType = PropertyValueType.IEnumerable;
                Writer = new IEnumerablePropertyWriter();
            }
            else
            {
                // Any other reference type gets its writer from ObjectPropertyWriterFactory,
                // looked up by the property type.
                mType = PropertyValueType.Object;
                Writer = ObjectPropertyWriterFactory.GetWriter(pi.PropertyType);
            }
        }
        public PropertyValueType Type
        {
            get { return mType; }
        }
        /// <summary>
        /// The public setter lets callers replace the writer that Init chose.
        /// </summary>
        public IPrpertyWriter Writer
        {
            get { return mWriter; }
            set { mWriter = value; }
        }
    }
}
