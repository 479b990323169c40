using System.Collections;
using System.Xml;

namespace NClay.Web.Service
{
    /// <summary>
    /// &lt;name&gt; with one &lt;Item&gt; for each element of the collection.
    /// </summary>
    internal class IEnumerablePropertyWriter : IPrpertyWriter
    {
        public void Write(XmlWriter writer, string name, object value)
        {
            writer.WriteStartElement(name);
            if (value != null)
                foreach (object item in (IEnumerable)value)
                {
                    WriteItem(writer, "Item", item);
                }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A value or string as text, an object through the writer of its own type.
        /// </summary>
        internal static void WriteItem(XmlWriter writer, string name, object item)
        {
            if (item == null || item.GetType().IsValueType || item is string)
                new ValueTypePropertyWriter().Write(writer, name, item);
            else
                ObjectPropertyWriterFactory.GetWriter(item.GetType()).Write(writer, name, item);
        }
    }
}
