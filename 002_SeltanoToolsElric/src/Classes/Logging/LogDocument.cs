/*
 * Implements ILogger by keeping one FileLogItem per conversion in a list and announcing every
 * change through events. StartConversion hands back an ID equal to the item's index, which the
 * other logging calls use to reach it; IDs start at zero and grow by one. Each change is made
 * under a lock on the list, and the matching events are raised after the lock is released. Load
 * and Save move the whole record through LogDocumentXML with XmlSerializer.
 */
using System.Collections.Generic;
using Seltano.Tools.ElricInterop;
using System.IO;
using System.Xml.Serialization;

namespace Seltano.Tools.Elric.Classes.Logging
{
    public class LogDocument : ILogger
    {
        //************************************************************************/
        // Data Structures
        public delegate void StartConversionDelegate(LogDocument aSender, int aID, string aSourceFilename);
        public delegate void FinishConversionDelegate(LogDocument aSender, int aID);
        public delegate void StatusChangedDelegate(LogDocument aSender, int aID, FileLogItem.ConversionStatus aStatus);
        public delegate void LogMessageDelegate(LogDocument aSender, int aID, InfoType aType, string aMessage);
        public delegate void InfoChangedDelegate(LogDocument aSender, int aID, string aTag, string aValue);
        public delegate void LogClearedDelegate(LogDocument aSender);

        // Events
        public event StartConversionDelegate ConversionStarted;
        public event FinishConversionDelegate ConversionFinished;
        public event StatusChangedDelegate StatusChanged;
        public event LogMessageDelegate MessageLogged;
        public event InfoChangedDelegate SourceInfoChanged;
        public event InfoChangedDelegate DestinationInfoChanged;
        public event LogClearedDelegate LogCleared;

        //************************************************************************/
        // Private Data Members
        private List<FileLogItem> fileLogs;

        //************************************************************************/
        // Constructor
        public LogDocument()
        {
            fileLogs = new List<FileLogItem>();
        }
        /// <summary>
        /// Rebuilds items in saved order, so an item's position in the file becomes its ID again.
        /// </summary>
        internal LogDocument(LogDocumentXML aXMLToLoad)
        {
            fileLogs = new List<FileLogItem>();
            foreach (FileLogItemXML logXML in aXMLToLoad.FileLogs)
            {
                fileLogs.Add(new FileLogItem(logXML));
            }
        }

        //************************************************************************/
        // ILogger Interface
        public int StartConversion(string aSourceFilename)
        {
            int lpuID = -1;
            FileLogItem logItem = new FileLogItem(aSourceFilename);
            FileLogItem.ConversionStatus loOldStatus = logItem.Status;
            lock (fileLogs)
            {
                // Taking Count and adding inside one lock keeps two threads from getting the same
                // ID; the first conversion gets 0.
                lpuID = fileLogs.Count;
                fileLogs.Add(logItem);
            }
            // Events follow a fixed order: started, the Filename source tag, then the initial
            // Converting status.
            OnStartConversion(lpuID, aSourceFilename);
            OnSourceInfoChanged(lpuID, "Filename", aSourceFilename);
            OnStatusChanged(lpuID, loOldStatus);

            return lpuID;
        }

        /// <summary>
        /// Reports a status change only if finishing altered it, e.g. Converting to ConvertedOkay;
        /// an item already at HadErrors raises no status event. ConversionFinished is raised in
        /// every case, after any status event.
        /// </summary>
        public void FinishConversion(int aID)
        {
            FileLogItem.ConversionStatus loOldStatus;
            FileLogItem.ConversionStatus loNewStatus;
            lock (fileLogs)
            {
                loOldStatus = fileLogs[aID].Status;
                fileLogs[aID].ConversionFinished();
                loNewStatus = fileLogs[aID].Status;
            }
            if (loOldStatus != loNewStatus)
            {
                OnStatusChanged(aID, loNewStatus);
            }
            OnFinishConversion(aID);
        }

        /// <summary>
        /// Subscribers see the message event before any status change it caused.
        /// </summary>
        public void LogMessage(int aID, InfoType aType, string aMessage)
        {
            FileLogItem.ConversionStatus loOldStatus;
            FileLogItem.ConversionStatus loNewStatus;
            lock (fileLogs)
            {
                loOldStatus = fileLogs[aID].Status;
                fileLogs[aID].AppendLogItem(aType, aMessage);
                loNewStatus = fileLogs[aID].Status;
            }
            OnLogMessage(aID, aType, aMessage);
            if (loOldStatus != loNewStatus)
            {
                OnStatusChanged(aID, loNewStatus);
            }
        }

        /// <summary>
        /// Same overwrite rule as FileLogItem.SetSourceInfo; the event fires even when the value is
        /// unchanged.
        /// </summary>
        public void SetSourceInfo(int aID, string aTag, string aValue)
        {
            lock (fileLogs)
            {
                fileLogs[aID].SetSourceInfo(aTag, aValue);
            }
            OnSourceInfoChanged(aID, aTag, aValue);
        }
        public void SetDestinationInfo(int aID, string aTag, string aValue)
        {
            lock (fileLogs)
            {
                fileLogs[aID].SetDestinationInfo(aTag, aValue);
            }
            OnDestinationInfoChanged(aID, aTag, aValue);
        }

        //************************************************************************/
        // Public Interface
        public void Clear()
        {
            lock (fileLogs)
            {
                fileLogs.Clear();
            }
            OnLogCleared();
        }

        /// <summary>
        /// Reads and deserializes the file; a missing file or malformed XML throws from the reader
        /// or serializer rather than returning null. No events are raised for loaded items.
        /// </summary>
        public static LogDocument Load(string asFileName)
        {
            LogDocument retLog = null;
            using (StreamReader sr = new StreamReader(asFileName))
            {
                XmlSerializer ser = new XmlSerializer(typeof(LogDocumentXML));
                retLog = new LogDocument((LogDocumentXML)ser.Deserialize(sr));
            }
            return retLog;
        }
        /// <summary>
        /// Creates or overwrites the file; the snapshot is taken under the lock in ToXML, so
        /// writing happens without holding it.
        /// </summary>
        public void Save(string asFileName)
        {
            using (StreamWriter sw = new StreamWriter(asFileName))
            {
                XmlSerializer ser = new XmlSerializer(typeof(LogDocumentXML));
                ser.Serialize(sw, this.ToXML());
            }
        }

        /// <summary>
        /// Builds the serializable copy while holding the lock, so it reflects one consistent
        /// moment across all items.
        /// </summary>
        internal LogDocumentXML ToXML()
        {
            LogDocumentXML docXML = new LogDocumentXML();
            lock (fileLogs)
            {
                foreach (FileLogItem logItem in fileLogs)
                {
                    docXML.FileLogs.Add(logItem.ToXML());
                }
            }
            return docXML;
        }

        //************************************************************************/
        // Helpers
        private void OnStartConversion(int aID, string aSourceFilename)
        {
            // Each helper checks for subscribers first, since raising an event with none attached
            // would throw NullReferenceException.
            if (ConversionStarted != null)
            {
                ConversionStarted(this, aID, aSourceFilename);
            }
        }
        private void OnFinishConversion(int aID)
        {
            if (ConversionFinished != null)
            {
                ConversionFinished(this, aID);
            }
        }
        private void OnStatusChanged(int aID, FileLogItem.ConversionStatus aStatus)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, aID, aStatus);
            }
        }
        private void OnLogMessage(int aID, InfoType aType, string aMessage)
        {
            if (MessageLogged != null)
            {
                MessageLogged(this, aID, aType, aMessage);
            }
        }
        private void OnSourceInfoChanged(int aID, string aTag, string aValue)
        {
            if (SourceInfoChanged != null)
            {
                SourceInfoChanged(this, aID, aTag, aValue);
            }
        }
        private void OnDestinationInfoChanged(int aID, string aTag, string aValue)
        {
            if (DestinationInfoChanged != null)
            {
                DestinationInfoChanged(this, aID, aTag, aValue);
            }
        }
        private void OnLogCleared()
        {
            if (LogCleared != null)
            {
                LogCleared(this);
            }
        }
    }
}
