/*
 * Holds bracket helpers for SQL names and an XML-serializable sorted dictionary. EnclosedName adds
 * missing square brackets, and UnEnclosedName strips a surrounding pair. SerializableDictionary
 * writes each entry as an item element holding key and value elements, using one XmlSerializer per
 * type, and reads the same layout back. AuditIndexCollection fixes it to index names mapped to
 * AuditIndex.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.ComponentModel;

namespace SqlAudit
{
    public static class SqlAuditUtilities
    {
        public static string EnclosedName(string name)
        {
            name = name.Trim();
            // Each side is checked separately: "Name" becomes "[Name]", "[Name" becomes "[Name]",
            // and "[Name]" is unchanged.
            if (!name.StartsWith("[")) name = "[" + name;
            if (!name.EndsWith("]")) name += "]";
            return name;
        }

        public static string UnEnclosedName(string name)
        {
            name = name.Trim();
            if (name.StartsWith("[") && name.EndsWith("]"))
            {
                // Uses the length before Substring(1): "[Id]" has length 4, becomes "Id]", then
                // takes 2 characters to give "Id".
                name = name.Substring(1).Substring(0, name.Length - 2);
            }
            return name;
        }
    }

    [Browsable(true)]
    [XmlRoot("dictionary")]
	[Localizable(true)]
    public class SerializableDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>, IXmlSerializable
    {
        public SerializableDictionary()
        {

        }

        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Must be read before Read, since Read moves past the wrapper element; an empty
            // wrapper yields no entries.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Loops until the wrapper's end tag. Add throws on a duplicate key, and MoveToContent
            // skips whitespace between items.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                this.Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Keys enumerate in sorted order, so items are written by key. Only items are written
            // here, and the enclosing element comes from the caller.
            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, this[key]);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
        #endregion
    }
    
    [Serializable]
    public class AuditIndexCollection : SerializableDictionary<string, AuditIndex>
    {
        public AuditIndexCollection() : base() {}
    }
}
