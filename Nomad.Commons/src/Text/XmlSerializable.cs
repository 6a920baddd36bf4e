using System;
using System.ComponentModel;
using System.Xml;
namespace Nomad.Commons.Text
{
    /// <summary>
    /// Utility methods for string conversion.
    /// </summary>
    public static class XmlSerializable
    {
        /// <summary>
        /// Convert an object to a string.
        /// </summary>
        /// <typeparam name="T">The type of value.</typeparam>
        /// <param name="value">The value to serialize.</param>
        /// <returns>A serialized value.</returns>
        public static string ObjectToString<T>(T value)
        {
            // A value equal to default(T), such as 0 or false, yields null just as a null
            // reference does, so StringToObject reads it back as the default.
            if (value == null || value.Equals(default(T)))
                return null;

			// TypeDescriptor picks the TypeConverter registered for T, which also covers custom
			// converters declared with TypeConverterAttribute.
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
			// Invariant culture keeps numbers and dates independent of the user's regional
			// settings, so stored text reads back on any machine.
			return converter.ConvertToInvariantString(value);
        }

        /// <summary>
        /// Convert a string to an object.
        /// </summary>
        /// <typeparam name="T">The type to convert to.</typeparam>
        /// <param name="value">The value to convert.</param>
        /// <returns>A object of the correct type.</returns>
        public static T StringToObject<T>(string value)
        {
            // Null and empty strings map to default(T) without calling the converter, mirroring
            // ObjectToString.
            if (string.IsNullOrEmpty(value))
                return default(T);

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            return (T)converter.ConvertFromInvariantString(value);
        }

        /// <summary>
        /// Copies the current node from the reader to the writer without the node's subnodes.
        /// </summary>
        /// <param name="reader">The reader to copy from.</param>
        /// <param name="writer">The writer to copy to.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when a reference parameter is null.</exception>
        public static void WriteShallowNode(XmlReader reader, XmlWriter writer)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            if (writer == null) throw new ArgumentNullException("writer");

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                    // The true argument also copies attributes that came from DTD defaults.
                    writer.WriteAttributes(reader, true);

                    // An empty element has no EndElement node in the reader, so it is closed here;
                    // otherwise the matching EndElement node closes it later.
                    if (reader.IsEmptyElement)
                        writer.WriteEndElement();
                    break;
                case XmlNodeType.Text:
                    writer.WriteString(reader.Value);
                    break;
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    writer.WriteWhitespace(reader.Value);
                    break;
                case XmlNodeType.CDATA:
                    writer.WriteCData(reader.Value);
                    break;
                case XmlNodeType.EntityReference:
                    writer.WriteEntityRef(reader.Name);
                    break;
                case XmlNodeType.ProcessingInstruction:
                // The XML declaration is written through the processing-instruction call using the
                // reader's name and value.
                case XmlNodeType.XmlDeclaration:
                    writer.WriteProcessingInstruction(reader.Name, reader.Value);
                    break;
                case XmlNodeType.DocumentType:
                    writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"),
                        reader.Value);
                    break;
                case XmlNodeType.Comment:
                    writer.WriteComment(reader.Value);
                    break;
                case XmlNodeType.EndElement:
                    // A full end tag keeps elements that had no content as separate start and end
                    // tags instead of collapsing them.
                    writer.WriteFullEndElement();
                    break;
            }    
        }
    }
}
