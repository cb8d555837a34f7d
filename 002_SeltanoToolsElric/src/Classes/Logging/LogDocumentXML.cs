/*
 * Defines the XmlSerializer shapes for a saved log: an ElricLog root holding one Item element per
 * file, each with a Status attribute, Info lists for source and destination, and LogItem entries
 * carrying type, text and file name as attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Seltano.Tools.ElricInterop;

namespace Seltano.Tools.Elric.Classes.Logging
{
    [XmlRoot("ElricLog")]
    public class LogDocumentXML
    {
        /// <summary>
        /// Items appear directly under the root with no wrapper element.
        /// </summary>
        [XmlElement("Item")]
        public List<FileLogItemXML> FileLogs = new List<FileLogItemXML>();
    }

    [XmlType("FileLogItem")]
    public class FileLogItemXML
    {
        [XmlAttribute("Status")]
        public FileLogItem.ConversionStatus CurStatus;
        public List<TagValueItem> SourceInfo = new List<TagValueItem>();
        public List<TagValueItem> DestinationInfo = new List<TagValueItem>();
        public List<LogItemXML> LogItems = new List<LogItemXML>();
    }

    [XmlType("LogItem")]
    public class LogItemXML
    {
        [XmlAttribute("InfoType")]
        public InfoType MessageType;
        [XmlAttribute("Message")]
        public string MessageText;
        /// <summary>
        /// Uses the same constant as the source-info key, so both read Filename.
        /// </summary>
        [XmlAttribute(FileLogItem.FilenameTagC)]
        public string Filename;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading.
        /// </summary>
        public LogItemXML()
        {
            MessageType = InfoType.Message;
            MessageText = "";
            Filename = "";
        }
        public LogItemXML(InfoType aMessageType, string aMessageText, string aFilename)
        {
            MessageType = aMessageType;
            MessageText = aMessageText;
            Filename = aFilename;
        }
    }

    [XmlType("Info")]
    public class TagValueItem
    {
        [XmlAttribute("Tag")]
        public string Tag;
        [XmlAttribute("Value")]
        public string Value;

        public TagValueItem()
        {
            Tag = "";
            Value = "";
        }
        public TagValueItem(string aTag, string aValue)
        {
            Tag = aTag;
            Value = aValue;
        }
    }
}
