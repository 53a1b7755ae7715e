/*
 * Keeps one XmlDocument in memory for its whole life. Writes change only that document and reach
 * disk when Save writes it to the path given to the constructor. Every read and write goes through
 * GetKey, which finds the section element under the root and the key element under that; it
 * creates them only for writes.
 */
using System;
using System.IO;
using System.Xml;

namespace DranoTra
{
    /// <summary>
    /// Settings file of one monitor: one element per section under the root, holding one element
    /// per key. A missing file reads as empty, every read falls back to its default, and Save
    /// creates the file.
    /// </summary>
    public class XMLWrapper
    {
        private readonly string path;
        private readonly XmlDocument document = new XmlDocument();

        public XMLWrapper(string _path)
        {
            path = _path;
            try
            {
                // A missing file is not an error; the document simply stays empty.
                if (File.Exists(path)) document.Load(path);
            }
            catch (XmlException)
            {
                // A malformed file is dropped: RemoveAll clears anything partly loaded, a fresh
                // root is added below, and the next Save overwrites the file. Only XmlException is
                // caught, so I/O errors still propagate.
                document.RemoveAll();
            }
            if (document.DocumentElement == null)
                document.AppendChild(document.CreateElement("DranoTra"));
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            XmlElement node = GetKey(section, key, false);
            // An element that exists but is empty reads as an empty string, not as the default.
            return node == null ? defaultValue : node.InnerText;
        }

        public bool ReadBool(string section, string key, bool defaultValue)
        {
            bool value;
            // bool.TryParse accepts "True" or "false" in any case, and a missing key or text such
            // as "1" gives the default.
            return bool.TryParse(ReadString(section, key, null), out value) ? value : defaultValue;
        }

        public int ReadInt(string section, string key, int defaultValue)
        {
            int value;
            // "42" gives 42; "4.2", empty text, a missing key or a number outside the int range
            // gives the default.
            return int.TryParse(ReadString(section, key, null), out value) ? value : defaultValue;
        }

        public void WriteString(string section, string key, string value)
        {
            XmlElement node = GetKey(section, key, true);
            // A null or empty value is stored as an empty element, so later reads return an empty
            // string rather than the default.
            if (string.IsNullOrEmpty(value))
                node.IsEmpty = true;
            else
                node.InnerText = value;
        }

        public void WriteBool(string section, string key, bool value)
        {
            // Writes "True" or "False", which ReadBool parses back.
            WriteString(section, key, value.ToString());
        }

        public void WriteInt(string section, string key, int value)
        {
            WriteString(section, key, value.ToString());
        }

        public void Save()
        {
            document.Save(path);
        }

        private XmlElement GetKey(string section, string key, bool create)
        {
            // The indexer returns the first child element with that name, so any later duplicates
            // of a section or key are never read or written.
            XmlElement sectionNode = document.DocumentElement[section];
            if (sectionNode == null)
            {
                // Reads never create elements, so reading alone leaves the document unchanged.
                if (!create) return null;
                sectionNode = (XmlElement)document.DocumentElement.AppendChild(document.CreateElement(section));
            }
            XmlElement keyNode = sectionNode[key];
            if (keyNode == null && create)
                keyNode = (XmlElement)sectionNode.AppendChild(document.CreateElement(key));
            return keyNode;
        }
    }
}
