/*
 * Writes a dictionary as XML, reading each entry's Key and Value by reflection, so entries of
 * either DictionaryEntry or KeyValuePair work alike.
 */
using System;
using System.Collections;
using System.Xml;

namespace NClay.Web.Service
{
    /// <summary>
    /// &lt;name&gt; with one &lt;Item Key="key"&gt; for each entry of the dictionary.
    /// </summary>
    internal class IDictionaryPropertyWriter : IPrpertyWriter
    {
        public void Write(XmlWriter writer, string name, object value)
        {
            writer.WriteStartElement(name);
            // A null dictionary gives an empty element.
            if (value != null)
                foreach (object entry in (IEnumerable)value)
                {
                    Type type = entry.GetType();
                    object key = type.GetProperty("Key").GetValue(entry, null);
                    object item = type.GetProperty("Value").GetValue(entry, null);
                    writer.WriteStartElement("Item");
                    writer.WriteAttributeString("Key", Convert.ToString(key));
                    // The value goes in a child Value element, as text or as a nested object.
                    IEnumerablePropertyWriter.WriteItem(writer, "Value", item);
                    writer.WriteEndElement();
                }
            writer.WriteEndElement();
        }
    }
}
