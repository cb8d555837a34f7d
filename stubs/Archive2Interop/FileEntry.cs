/*
 * Part of the Archive2Interop stand-in (see Common.cs): the files an archive holds, either loose
 * files on disk waiting to be saved or files stored in a loaded archive, and the errors raised when
 * adding them.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Archive2Interop
{
    public abstract class FileEntry
    {
        protected FileEntry(string asArchiveName)
        {
            ArchiveName = asArchiveName;
        }

        /// <summary>
        /// The file's path inside the archive, with backslash separators.
        /// </summary>
        public string ArchiveName { get; }

        public abstract Stream OpenRead();

        public void ExtractTo(string asFolder)
        {
            string sTarget = Path.Combine(asFolder, ArchiveName.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(sTarget));
            using (Stream Source = OpenRead())
            using (Stream Target = File.Create(sTarget))
            {
                Source.CopyTo(Target);
            }
        }
    }

    public class LooseFileEntry : FileEntry
    {
        public LooseFileEntry(string asArchiveName, string asSourcePath) : base(asArchiveName)
        {
            SourcePath = asSourcePath;
        }

        public string SourcePath { get; }

        public override Stream OpenRead()
        {
            return File.OpenRead(SourcePath);
        }
    }

    /// <summary>
    /// A file stored in an archive file, read back from its offset when extracted.
    /// </summary>
    internal class ArchivedFileEntry : FileEntry
    {
        private readonly string sArchivePath;
        private readonly long iOffset;
        private readonly long iStoredSize;
        private readonly bool bCompressed;

        public ArchivedFileEntry(string asArchiveName, string asArchivePath, long aiOffset, long aiStoredSize, bool abCompressed) : base(asArchiveName)
        {
            sArchivePath = asArchivePath;
            iOffset = aiOffset;
            iStoredSize = aiStoredSize;
            bCompressed = abCompressed;
        }

        public override Stream OpenRead()
        {
            byte[] Data = new byte[iStoredSize];
            using (FileStream Archive = File.OpenRead(sArchivePath))
            {
                Archive.Seek(iOffset, SeekOrigin.Begin);
                int iRead = 0;
                while (iRead < Data.Length)
                {
                    int iCount = Archive.Read(Data, iRead, Data.Length - iRead);
                    if (iCount == 0)
                        throw new IOException("Archive is truncated: " + sArchivePath);
                    iRead += iCount;
                }
            }
            Stream Stored = new MemoryStream(Data);
            return bCompressed ? new DeflateStream(Stored, CompressionMode.Decompress) : Stored;
        }
    }

    public class InvalidFileFormatException : Exception
    {
        public InvalidFileFormatException(string asFilename) : base("Invalid file format: " + asFilename)
        {
            Filename = asFilename;
        }

        public string Filename { get; }
    }

    public class ResourceIDCollisionException : Exception
    {
        public ResourceIDCollisionException(string asFilename) : base("Resource ID collision: " + asFilename)
        {
            Filename = asFilename;
        }

        public string Filename { get; }
    }

    public class InvalidArchiveTypeException : Exception
    {
        public InvalidArchiveTypeException(string asMessage) : base(asMessage)
        {
        }
    }
}
