/*
 * The console mode: does what the parsed arguments ask through the same Archive engine the window
 * uses. -create builds an archive from the inputs and the lines of -sourceFile, each a file or a
 * folder, named below -root when one is given and else found the way the window finds them;
 * -extract opens the archive named first among the inputs and writes its files out. Both keep
 * only the files whose archive names match an include filter, when there are any, and no exclude
 * filter. Progress goes to standard output unless -quiet, errors always to standard error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Archive2Interop;

namespace Archive2 {
    /// <summary>
    /// Holds the parsed arguments and one Archive for the whole run. Nothing here resets iErrors or
    /// the archive's entries, so a second Run on the same object starts from the state the first
    /// one left.
    /// </summary>
    public class CommandLineArchiver {
        /// <summary>
        /// The result Run returns; Program turns OK into exit code 0 and either other value into 1.
        /// </summary>
        public enum RunResult {
            OK,
            NoFiles,
            Failed
        }

        private readonly CommandLineArgs Args;
        private readonly Archive WorkArchive;
        /// <summary>
        /// Counts every call to WriteError, including calls the Archive engine makes through the
        /// callback given in the constructor. Create reports Failed when this is above zero.
        /// </summary>
        private int iErrors;

        public CommandLineArchiver(CommandLineArgs aArgs) {
            Args = aArgs;
            // WriteMessage and WriteError are handed to the engine, so its progress obeys -quiet
            // and its errors raise the same count as this class's own.
            WorkArchive = new Archive(WriteMessage, WriteError);
            WorkArchive.ArchiveFormat = Args.Format;
            WorkArchive.FileCompressionType = Args.FileCompressionType;
            WorkArchive.ChunkStorageType = Args.TempFiles ? FileChunkStorageType.TempFiles : FileChunkStorageType.System;
            WorkArchive.ArchiveCount = Args.ArchiveCount;
            // A MaxArchiveSizeMB of 0 in the arguments means no limit and becomes
            // Archive.UnlimitedSizeS; any other value is passed on as it is.
            WorkArchive.MaxArchiveSizeMB = (Args.MaxArchiveSizeMB == 0) ? Archive.UnlimitedSizeS : Args.MaxArchiveSizeMB;
            WorkArchive.MaxChunkCount = Args.MaxChunkCount;
            WorkArchive.SingleMipChunkAreaX = Args.SingleMipChunkX;
            WorkArchive.SingleMipChunkAreaY = Args.SingleMipChunkY;
        }

        public RunResult Run() {
            try {
                // Any non-empty CreateArchive selects create mode. Otherwise extract runs, even
                // when no extract setting was given.
                if (!string.IsNullOrEmpty(Args.CreateArchive)) {
                    return Create();
                }
                return Extract();
            }
            catch (IOException aEx) {
                WriteError(aEx.InnerException != null ? aEx.InnerException.Message : aEx.Message);
                return RunResult.Failed;
            }
        }

        private RunResult Create() {
            // Inputs may be null. A null becomes an empty list, so only the source file's lines
            // remain.
            List<string> Sources = new List<string>(Args.Inputs ?? new string[0]);
            if (!string.IsNullOrEmpty(Args.SourceFile)) {
                // Blank and whitespace-only lines are dropped. The lines that are kept are added
                // untrimmed.
                Sources.AddRange(File.ReadAllLines(Args.SourceFile).Where(line => line.Trim().Length > 0));
            }

            foreach (string sSource in Sources) {
                if (Directory.Exists(sSource)) {
                    // When Archive.HasDataInPath is false for the folder, its files are named
                    // relative to the folder's parent. When it is true, they fall back to
                    // GetPathRelativeToData.
                    bool bRelativeToData = !Archive.HasDataInPath(sSource);
                    DirectoryInfo Parent = new DirectoryInfo(sSource).Parent;
                    // Inside this loop the variable File hides System.IO.File. Every file in every
                    // subfolder is added.
                    foreach (FileInfo File in new DirectoryInfo(sSource).EnumerateFiles("*", SearchOption.AllDirectories)) {
                        // Passing an empty string makes AddFile fall back to
                        // GetPathRelativeToData. A folder with no parent, such as a drive root,
                        // also falls back this way.
                        AddFile(File.FullName, bRelativeToData && Parent != null ? Parent.FullName : "");
                    }
                }
                else {
                    // Anything that is not an existing folder goes to AddFile, which reports it as
                    // skipped when it is not an existing file either.
                    AddFile(sSource, "");
                }
            }

            // Zero entries means every source was missing, filtered out or rejected. Nothing is
            // saved in that case.
            if (WorkArchive.Entries.Count == 0) {
                WriteError("No files to archive");
                return RunResult.NoFiles;
            }
            // The second argument is the inverse of NoStrings. Errors the engine reports while
            // saving also raise iErrors through WriteError.
            WorkArchive.SaveArchiveWithProgress(Args.CreateArchive, !Args.NoStrings, null);
            // Any skipped file or engine error makes the run Failed, even though the archive was
            // written.
            return iErrors == 0 ? RunResult.OK : RunResult.Failed;
        }

        private void AddFile(string asFilename, string asRelativeTo) {
            if (!File.Exists(asFilename)) {
                WriteError(string.Format("Skipped non-existing file \"{0}\"", asFilename));
                return;
            }

            // A given ArchiveRoot overrides, for every file, the relative-to path that Create
            // chose for each folder.
            string sRoot = string.IsNullOrEmpty(Args.ArchiveRoot) ? asRelativeTo : Args.ArchiveRoot;
            string sArchiveName = string.IsNullOrEmpty(sRoot) ? Archive.GetPathRelativeToData(asFilename) : Archive.GetPathRelativeToOther(asFilename, sRoot);
            // Filters are tested against the name inside the archive, not the disk path, so the
            // same filters serve create and extract.
            if (!Included(sArchiveName)) {
                return;
            }

            try {
                // Each of the two exceptions below skips only this file and counts as an error;
                // the run goes on with the next source.
                WorkArchive.AddOrReplaceFile(new LooseFileEntry(sArchiveName, asFilename));
                WriteMessage(string.Format("Added \"{0}\"", sArchiveName));
            }
            catch (InvalidFileFormatException aEx) {
                WriteError(string.Format("Skipped file \"{0}\" due to invalid format", aEx.Filename));
            }
            catch (ResourceIDCollisionException aEx) {
                WriteError(string.Format("Skipped duplicate file \"{0}\"", aEx.Filename));
            }
        }

        private RunResult Extract() {
            // The archive path is the first input. With no inputs, SourceFile is used as the
            // archive path rather than as a list of sources.
            string sArchiveName = (Args.Inputs != null && Args.Inputs.Length > 0) ? Args.Inputs[0] : Args.SourceFile;
            WorkArchive.LoadArchiveWithProgress(sArchiveName, false, null);
            // Filtering happens before the output folder is created, so nothing is written when no
            // entry matches.
            List<FileEntry> Files = WorkArchive.Entries.Where(entry => Included(entry.ArchiveName)).ToList();
            if (Files.Count == 0) {
                WriteError("No files to extract");
                return RunResult.NoFiles;
            }

            // CreateDirectory does nothing when the folder exists. An IOException during
            // extraction is not caught here; it ends the run as Failed in Run's handler, possibly
            // after some files were already written.
            Directory.CreateDirectory(Args.ExtractFolder);
            foreach (FileEntry Entry in Files) {
                Entry.ExtractTo(Args.ExtractFolder);
                WriteMessage(string.Format("Extracted \"{0}\"", Entry.ArchiveName));
            }
            return RunResult.OK;
        }

        private bool Included(string asArchiveName) {
            // With no include filters every name passes the first test. A match on any exclude
            // filter removes the name, even when an include filter also matches.
            return (Args.IncludeFilters.Count == 0 || Args.IncludeFilters.Any(filter => filter.IsMatch(asArchiveName)))
                && !Args.ExcludeFilters.Any(filter => filter.IsMatch(asArchiveName));
        }

        private void WriteMessage(string asMessage) {
            if (!Args.Quiet) {
                Console.WriteLine(asMessage);
            }
        }

        /// <summary>
        /// Counts and writes even under -quiet. Calls from the engine are counted here too.
        /// </summary>
        private void WriteError(string asError) {
            ++iErrors;
            Console.Error.WriteLine(asError);
        }
    }
}
