/*
 * Part of the Archive2Interop stand-in (see Common.cs). An archive here is one file: the magic
 * "A2SI", the format, the file count, then per file its name, whether it is deflated, its stored
 * size and its data. Texture formats only take files of their own extension. Size and count
 * limits and the chunk settings are kept for the caller but a save always writes one file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Archive2Interop
{
    public class Archive
    {
        public delegate void LoggingDelegate(string asMessage);

        public const ulong UnlimitedSizeS = ulong.MaxValue;
        private const string MagicC = "A2SI";

        private readonly LoggingDelegate LogMessage;
        private readonly LoggingDelegate LogError;

        public Archive(LoggingDelegate aMessageLogger, LoggingDelegate aErrorLogger)
        {
            LogMessage = aMessageLogger;
            LogError = aErrorLogger;
        }

        public ObservableCollection<FileEntry> Entries { get; } = new ObservableCollection<FileEntry>();
        public FileFormat ArchiveFormat { get; set; }
        public CompressionType FileCompressionType { get; set; }
        public FileChunkStorageType ChunkStorageType { get; set; }
        public uint ArchiveCount { get; set; }
        public ulong MaxArchiveSizeMB { get; set; } = UnlimitedSizeS;
        public uint MaxChunkCount { get; set; } = 4;
        public uint SingleMipChunkAreaX { get; set; } = 512;
        public uint SingleMipChunkAreaY { get; set; } = 512;

        public void NewArchive()
        {
            Entries.Clear();
        }

        /// <summary>
        /// Adds the file, or replaces the entry of the same name. A name that differs from an
        /// existing one only in case or separators would give the same resource ID and is refused.
        /// </summary>
        public void AddOrReplaceFile(FileEntry aEntry)
        {
            string sExtension = Path.GetExtension(aEntry.ArchiveName).ToLowerInvariant();
            bool bValid = ArchiveFormat == FileFormat.General
                || (ArchiveFormat == FileFormat.GNF ? sExtension == ".gnf" || sExtension == ".dds" : sExtension == ".dds");
            if (!bValid)
                throw new InvalidFileFormatException(aEntry.ArchiveName);

            string sID = ResourceID(aEntry.ArchiveName);
            FileEntry Existing = Entries.FirstOrDefault(entry => ResourceID(entry.ArchiveName) == sID);
            if (Existing == null)
            {
                Entries.Add(aEntry);
            }
            else if (Existing.ArchiveName == aEntry.ArchiveName)
            {
                Entries[Entries.IndexOf(Existing)] = aEntry;
            }
            else
            {
                throw new ResourceIDCollisionException(aEntry.ArchiveName);
            }
        }

        /// <summary>
        /// Returns true when any entry was removed.
        /// </summary>
        public bool RemoveFiles(ISet<string> aArchiveNames)
        {
            List<FileEntry> ToRemove = Entries.Where(entry => aArchiveNames.Contains(entry.ArchiveName)).ToList();
            foreach (FileEntry Entry in ToRemove)
                Entries.Remove(Entry);
            return ToRemove.Count > 0;
        }

        /// <summary>
        /// The owner is the caller's window for a progress display; this stand-in shows none.
        /// The string table flag is accepted and names are always written.
        /// </summary>
        public void SaveArchiveWithProgress(string asFilename, bool abSaveStringTable, object aOwner)
        {
            string sTempName = asFilename + ".tmp";
            try
            {
                using (BinaryWriter Writer = new BinaryWriter(File.Create(sTempName)))
                {
                    Writer.Write(MagicC.ToCharArray());
                    Writer.Write((int)ArchiveFormat);
                    Writer.Write(Entries.Count);
                    bool bCompress = FileCompressionType != CompressionType.None;
                    foreach (FileEntry Entry in Entries)
                    {
                        MemoryStream Stored = new MemoryStream();
                        using (Stream Source = Entry.OpenRead())
                        using (Stream Target = bCompress ? new DeflateStream(Stored, CompressionLevel.Optimal, true) : (Stream)Stored)
                        {
                            Source.CopyTo(Target);
                        }
                        Writer.Write(Entry.ArchiveName);
                        Writer.Write(bCompress);
                        Writer.Write(Stored.Length);
                        Stored.WriteTo(Writer.BaseStream);
                    }
                }
                File.Copy(sTempName, asFilename, true);
                LogMessage?.Invoke(string.Format("Wrote {0} files to \"{1}\"", Entries.Count, asFilename));
            }
            catch (Exception Ex) when (!(Ex is IOException))
            {
                throw new IOException("Failed to save " + asFilename, Ex);
            }
            finally
            {
                File.Delete(sTempName);
            }
        }

        public void LoadArchiveWithProgress(string asFilename, bool abLoadOnlyTable, object aOwner)
        {
            List<FileEntry> Loaded = new List<FileEntry>();
            try
            {
                using (BinaryReader Reader = new BinaryReader(File.OpenRead(asFilename)))
                {
                    if (new string(Reader.ReadChars(MagicC.Length)) != MagicC)
                        throw new IOException("Not an archive: " + asFilename);
                    ArchiveFormat = (FileFormat)Reader.ReadInt32();
                    int iCount = Reader.ReadInt32();
                    for (int i = 0; i < iCount; ++i)
                    {
                        string sName = Reader.ReadString();
                        bool bCompressed = Reader.ReadBoolean();
                        long iSize = Reader.ReadInt64();
                        Loaded.Add(new ArchivedFileEntry(sName, asFilename, Reader.BaseStream.Position, iSize, bCompressed));
                        Reader.BaseStream.Seek(iSize, SeekOrigin.Current);
                    }
                }
            }
            catch (EndOfStreamException Ex)
            {
                LogError?.Invoke("Archive is truncated: " + asFilename);
                throw new IOException("Archive is truncated: " + asFilename, Ex);
            }
            Entries.Clear();
            foreach (FileEntry Entry in Loaded)
                Entries.Add(Entry);
        }

        /// <summary>
        /// True when a folder named Data is part of the path.
        /// </summary>
        public static bool HasDataInPath(string asPath)
        {
            return SplitPath(asPath).Any(part => string.Equals(part, "Data", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The part of the path below its last Data folder, or the file name alone when there is
        /// no Data folder.
        /// </summary>
        public static string GetPathRelativeToData(string asPath)
        {
            string[] Parts = SplitPath(Path.GetFullPath(asPath));
            int iData = Array.FindLastIndex(Parts, part => string.Equals(part, "Data", StringComparison.OrdinalIgnoreCase));
            return string.Join("\\", Parts.Skip(iData + 1 < Parts.Length && iData >= 0 ? iData + 1 : Parts.Length - 1));
        }

        public static string GetPathRelativeToOther(string asPath, string asOther)
        {
            string[] Parts = SplitPath(Path.GetFullPath(asPath));
            string[] OtherParts = SplitPath(Path.GetFullPath(asOther));
            int iCommon = 0;
            while (iCommon < OtherParts.Length && iCommon < Parts.Length - 1
                && string.Equals(Parts[iCommon], OtherParts[iCommon], StringComparison.OrdinalIgnoreCase))
                ++iCommon;
            if (iCommon < OtherParts.Length)
                throw new ArgumentException(string.Format("\"{0}\" is not inside \"{1}\"", asPath, asOther));
            return string.Join("\\", Parts.Skip(iCommon));
        }

        private static string[] SplitPath(string asPath)
        {
            return asPath.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string ResourceID(string asArchiveName)
        {
            return asArchiveName.Replace('/', '\\').ToLowerInvariant();
        }
    }
}
