/*
 * Holds the record of one file's conversion: a status, tag/value dictionaries for source and
 * destination details, and the ordered messages. The status starts at Converting and only moves
 * forward through the enum order as AppendLogItem sees messages. ConversionFinished then settles a
 * still-Converting item as ConvertedOkay. ToXML and the internal constructor convert to and from
 * the serializable FileLogItemXML shapes, with each saved message stamped with the source file
 * name.
 */
using System.Collections.Generic;
using Seltano.Tools.ElricInterop;

namespace Seltano.Tools.Elric.Classes.Logging
{
    public class FileLogItem
    {
        //************************************************************************/
        // Types
        public enum ConversionStatus
        {
            /// <summary>
            /// The declaration order is significant: AppendLogItem compares statuses numerically,
            /// so each value outranks those above it and a later message never lowers the status.
            /// </summary>
            Converting,
            Skipped,
            ConvertedOkay,
            HadWarnings,
            HadErrors
        }

        /// <summary>
        /// One message with its type; it is persisted through LogItemXML rather than directly, and
        /// ToString renders it as type, colon, text, e.g. Warning: text.
        /// </summary>
        public class LogItem
        {
            [System.Xml.Serialization.XmlAttribute("InfoType")]
            readonly InfoType messageType;
            [System.Xml.Serialization.XmlAttribute("Message")]
            readonly string messageText;

            public LogItem()
            {
                messageType = InfoType.Message;
                messageText = "";
            }
            public LogItem(InfoType aType, string aMessage)
            {
                messageType = aType;
                messageText = aMessage;
            }
            internal LogItem(LogItemXML aXMLToLoad)
            {
                messageType = aXMLToLoad.MessageType;
                messageText = aXMLToLoad.MessageText;
            }
            public override string ToString()
            {
                return messageType.ToString() + ": " + messageText;
            }

            internal LogItemXML ToXML(string aFilename)
            {
                LogItemXML xml = new LogItemXML(this.messageType, this.messageText, aFilename);
                return xml;
            }
        }

        private ConversionStatus curStatus;
        private Dictionary<string, string> sourceInfo;
        private Dictionary<string, string> destinationInfo;
        private List<LogItem> logItems;

        //************************************************************************/
        // Public Properties
        public ConversionStatus Status
        {
            get { return curStatus; }
        }

        /// <summary>
        /// Falls back to the literal &lt;unknown&gt; when no Filename tag has been set, as with the
        /// parameterless constructor.
        /// </summary>
        public string SourceFileName
        {
            get 
            {
                string lcFilename = "<unknown>";
                if (sourceInfo.ContainsKey(FilenameTagC) == true)
                {
                    lcFilename = sourceInfo[FilenameTagC];
                }
                return lcFilename; 
            }
        }

        public IEnumerable<LogItem> LogItems
        {
            get { return logItems; }
        }

        /// <summary>
        /// Source-info key for the file name; also names the Filename attribute on saved messages.
        /// </summary>
        public const string FilenameTagC = "Filename";

        //************************************************************************/
        // Constructor
        public FileLogItem()
        {
            curStatus = ConversionStatus.Converting;
            sourceInfo = new Dictionary<string, string>();
            destinationInfo = new Dictionary<string, string>();
            logItems = new List<LogItem>();
        }
        public FileLogItem(string asSourceFilename)
        {
            curStatus = ConversionStatus.Converting;
            sourceInfo = new Dictionary<string, string>();
            destinationInfo = new Dictionary<string, string>();
            logItems = new List<LogItem>();

            // Records the name under the Filename tag so SourceFileName and saved messages can
            // report it.
            SetSourceInfo(FilenameTagC, asSourceFilename);
        }

        /// <summary>
        /// Rebuilds an item from its saved form without recomputing the status; a repeated tag in
        /// the saved source or destination lists makes Dictionary.Add throw ArgumentException.
        /// </summary>
        internal FileLogItem(FileLogItemXML aXMLToLoad)
        {
            logItems = new List<LogItem>();
            curStatus = aXMLToLoad.CurStatus;

            sourceInfo = new Dictionary<string, string>();
            foreach (TagValueItem tagItem in aXMLToLoad.SourceInfo)
            {
                sourceInfo.Add(tagItem.Tag, tagItem.Value);
            }
            destinationInfo = new Dictionary<string, string>();
            foreach (TagValueItem tagItem in aXMLToLoad.DestinationInfo)
            {
                destinationInfo.Add(tagItem.Tag, tagItem.Value);
            }

            logItems = new List<LogItem>();
            foreach (LogItemXML logXML in aXMLToLoad.LogItems)
            {
                logItems.Add(new LogItem(logXML));
            }
        }

        /// <summary>
        /// Adds the tag or replaces its earlier value, so each tag holds only the latest text.
        /// </summary>
        public void SetSourceInfo(string aInfoTag, string aInfoText)
        {
            if (sourceInfo.ContainsKey(aInfoTag) == true)
            {
                sourceInfo[aInfoTag] = aInfoText;
            }
            else
            {
                sourceInfo.Add(aInfoTag, aInfoText);
            }
        }

        public void SetDestinationInfo(string aInfoTag, string aInfoText)
        {
            if (destinationInfo.ContainsKey(aInfoTag) == true)
            {
                destinationInfo[aInfoTag] = aInfoText;
            }
            else
            {
                destinationInfo.Add(aInfoTag, aInfoText);
            }
        }

        /// <summary>
        /// Raises the status only when the message's rank beats the current one; Message and any
        /// other type matching no branch leave it alone. Example: an item at HadWarnings that gets
        /// a Success message stays HadWarnings, while a later Error lifts it to HadErrors.
        /// </summary>
        public void AppendLogItem(InfoType aMessageType, string aMessage)
        {
            logItems.Add(new LogItem(aMessageType, aMessage));

            if ((aMessageType == InfoType.Warning) && (curStatus < ConversionStatus.HadWarnings))
            {
                curStatus = ConversionStatus.HadWarnings;
            }
            else if ((aMessageType == InfoType.Error) && (curStatus < ConversionStatus.HadErrors))
            {
                curStatus = ConversionStatus.HadErrors;
            }
            else if ((aMessageType == InfoType.Success) && (curStatus < ConversionStatus.ConvertedOkay))
            {
                curStatus = ConversionStatus.ConvertedOkay;
            }
            else if ((aMessageType == InfoType.Skip) && (curStatus < ConversionStatus.Skipped))
            {
                curStatus = ConversionStatus.Skipped;
            }
        }

        /// <summary>
        /// Settles an item that received no status-setting message as ConvertedOkay; any status
        /// already reached, including Skipped, is kept.
        /// </summary>
        public void ConversionFinished()
        {
            if (curStatus == ConversionStatus.Converting)
            {
                curStatus = ConversionStatus.ConvertedOkay;
            }
        }

        /// <summary>
        /// Each message is saved with the current SourceFileName, so an item without a Filename tag
        /// writes &lt;unknown&gt; on every message.
        /// </summary>
        internal FileLogItemXML ToXML()
        {
            FileLogItemXML xml = new FileLogItemXML();
            xml.CurStatus = this.Status;

            foreach (string key in sourceInfo.Keys)
            {
                xml.SourceInfo.Add(new TagValueItem(key, sourceInfo[key]));
            }
            foreach (string key in destinationInfo.Keys)
            {
                xml.DestinationInfo.Add(new TagValueItem(key, destinationInfo[key]));
            }
            foreach (LogItem logItem in logItems)
            {
                xml.LogItems.Add(logItem.ToXML(this.SourceFileName));
            }

            return xml;
        }
    }
}
