/*
 * Writes one value as an XML element named by the property, with its text produced by
 * Convert.ToString.
 */
using System;
using System.Xml;

namespace NClay.Web.Service
{
    /// <summary>
    /// &lt;name&gt;value&lt;/name&gt;; an empty element for null.
    /// </summary>
    internal class ValueTypePropertyWriter : IPrpertyWriter
    {
        public void Write(XmlWriter writer, string name, object value)
        {
            // The element is always opened and closed, so a null value still leaves an empty
            // element.
            writer.WriteStartElement(name);
            if (value != null)
                writer.WriteString(Convert.ToString(value));
            writer.WriteEndElement();
        }
    }
}
