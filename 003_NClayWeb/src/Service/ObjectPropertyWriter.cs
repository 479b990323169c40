using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace NClay.Web.Service
{
    /// <summary>
    /// &lt;name&gt; holding an element for each public readable property of the object, each
    /// written by the writer its type takes.
    /// </summary>
    internal class ObjectPropertyWriter : IPrpertyWriter
    {
        private Type mType;
        private IList<Property> mProperties;

        public ObjectPropertyWriter(Type type)
        {
            mType = type;
        }

        public void Write(XmlWriter writer, string name, object value)
        {
            // Made on first write, so that a type holding itself does not loop here.
            if (mProperties == null)
            {
                List<Property> properties = new List<Property>();
                foreach (PropertyInfo pi in mType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (pi.CanRead && pi.GetIndexParameters().Length == 0)
                        properties.Add(new Property(pi));
                }
                mProperties = properties;
            }
            writer.WriteStartElement(name);
            if (value != null)
                foreach (Property item in mProperties)
                {
                    item.Writer.Write(writer, item.Name, item.Handler.Get(value));
                }
            writer.WriteEndElement();
        }
    }
}
