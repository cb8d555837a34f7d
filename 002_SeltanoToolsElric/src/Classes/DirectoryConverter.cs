/*
 * Converts every file under a source folder into a matching folder tree under the destination. The
 * constructor counts the work up front for Length, then Process raises ConversionStarted, walks
 * the tree and raises ConversionFinished. For each directory the walk hands all of its files to
 * one FileConverter, creates the mirrored subdirectory, and then recurses into it. Abort sets a
 * flag under a shared lock. The walk reads that flag before each directory and before each
 * subdirectory, so it stops at the next check rather than in the middle of a batch.
 */
using System;
using Seltano.Tools.ElricInterop;
using System.IO;

namespace Seltano.Tools.Elric.Classes
{
    class DirectoryConverter : IConverter
    {
        #region Variables

        /// <summary>
        /// Limits how deep the counting goes and how deep progress events are raised. The
        /// conversion itself recurses into every level.
        /// </summary>
        private const int RECURSION_DEPTH = 4;

        private MeshConverter _MeshConverter;
        private TextureConverter _TexConverter;
        private ILogger logger;
        private string _sSourceDir;
        private string _sDestDir;
        private bool _bSubDirs;
        private bool _bOverwrite;
        private bool _bOverwriteIfNewer;
        /// <summary>
        /// Every read and write of abortProcessing goes through this lock.
        /// </summary>
        private object abortLock = new object();
        private bool abortProcessing; //use with Abort

        // these are summed for the length property, they are an 
        // approximation of files and directories to process
        // used for the progress bar during conversion
        private int _iItems; 

        private FilterScript _Filter;

        #endregion

        #region Constructors

        public DirectoryConverter(string asSourceDir, string asDestDir,
           bool abSubDirs, bool abOverwrite, bool abOverwriteIfNewer, MeshConverter aMeshConv,
            TextureConverter aTexConverter, ILogger aLogger)
        {
            _MeshConverter = aMeshConv;
            _TexConverter = aTexConverter;
            logger = aLogger;

            _sSourceDir = asSourceDir;
            _sDestDir = asDestDir;

            if (_sSourceDir[_sSourceDir.Length - 1] != '\\')
            {
                _sSourceDir += "\\";
            }

            if (_sDestDir[_sDestDir.Length - 1] != '\\')
            {
                _sDestDir += "\\";
            }

            _bSubDirs = abSubDirs;
            _bOverwrite = abOverwrite;
            _bOverwriteIfNewer = abOverwriteIfNewer;

            // This runs after the flags are assigned because CalculateLength reads _bSubDirs.
            // Length reflects the folder as it was when the object was built.
            _iItems = CalculateLength(asSourceDir, 0);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Each FileConverter created during Process receives this filter, so it must be set before
        /// Process is called.
        /// </summary>
        public FilterScript FilterScript
        {
            get { return _Filter; }
            set { _Filter = value; }
        }

        /// <summary>
        /// Gets the total number of files to process,
        /// used for progress bars.
        /// </summary>
        public int Length
        {
            get { return _iItems; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when a file is processed recursively, up to
        /// RECURSION_DEPTH.  Use this to display the current file name in a
        /// progress bar.
        /// </summary>
        public event FileProcessedDelegate FileProcessed;

        public event ConversionStateDelegate ConversionFinished;

        public event ConversionStateDelegate ConversionStarted;

        #endregion

        #region Methods

        /// <summary>
        /// Calculates an approximate number of directories and files to be
        /// converted by this conversion.  Returns the sum.
        /// </summary>
        /// <param name="asStartDir"></param>
        /// <returns></returns>
        private int CalculateLength(string asStartDir, int aiRecurse)
        {
            // The first call becomes level 1. Levels 1 to 3 descend into their subdirectories,
            // while level 4 counts its subdirectories but does not open them. Deeper files are
            // therefore converted but not counted in Length.
            aiRecurse++;
            int iItems = Directory.GetFiles(asStartDir).Length;

            if (_bSubDirs)
            {
                foreach (string s in Directory.GetDirectories(asStartDir))
                {
                    iItems++;
                    //Stop at RECURSION_DEPTH directories deep
                    if (aiRecurse < RECURSION_DEPTH)
                    {
                        iItems += CalculateLength(s, aiRecurse);
                    }
                }
            }

            return iItems;
        }

        /// <summary>
        /// Processes a directory and files optionally. Approximation of CPU cycles
        /// performed here is the Length property.
        /// </summary>
        public void Process()
        {
            // make sure we reset it in case the user is stopping and
            // starting repeatedly
            lock (abortLock)
            {
                // must reset this so it doesn't keep aborting!
                abortProcessing = false;
            }
            // signal that the conversion started
            if (ConversionStarted != null)
            {
                ConversionStarted();
            }
            // Returns early when aborted, so ConversionFinished is still raised after an abort.
            DoConversionRecurse(_sSourceDir, _sDestDir, 0);                
            // conversion is finished            
            if (ConversionFinished != null)
            {
                ConversionFinished();
            }
        }

        /// <summary>
        /// Sets the variable that the processing loop checks for to bail gracefully.  
        /// </summary>
        public void Abort()
        {
            lock (abortLock)
            {
                abortProcessing = true;
            }
        }

        /// <summary>
        /// Recursively processes the starting directory.  Progress events are
        /// raised only up to RECURSION_DEPTH directories deep.
        /// </summary>
        /// <param name="asStartDir"></param>
        private void DoConversionRecurse(string asStartDir, string asDestDir, int aiRecurseLevel)
        {
            // copy the abort flag under the lock before deciding what to do
            bool bAbort = false;
            // Takes a copy of the flag so the lock is not held during the long file work.
            lock (abortLock)
            {
                bAbort = abortProcessing;
            }
            if (!bAbort)
            {
                string[] arsFiles = Directory.GetFiles(asStartDir);
                // Empty directories create no converter.
                if (arsFiles != null && arsFiles.Length > 0)
                {
                    FileConverter conv = new FileConverter(arsFiles, asDestDir,
                        _bOverwrite, _bOverwriteIfNewer, _MeshConverter,_TexConverter,logger);
                    // The converter receives the source root, not the current directory.
                    conv.Root = _sSourceDir;
                    conv.FilterScript = _Filter;
                    if (aiRecurseLevel < RECURSION_DEPTH)
                    {
                        // Levels 0 to 3 forward per-file events, while deeper levels convert
                        // without reporting.
                        conv.FileProcessed += FileConverter_FileProcessed;
                    }
                    conv.Process();
                }

                if (_bSubDirs)
                {
                    // go one level deep
                    aiRecurseLevel++;
                    foreach (string s in Directory.GetDirectories(asStartDir))
                    {
                        // A converter batch that is running is not interrupted, because the flag
                        // is only seen between subdirectories.
                        lock (abortLock)
                        {
                            if (abortProcessing)
                            {
                                break;
                            }
                        }
                        // Example: source C:\Art\, destination D:\Out\, and s = C:\Art\Models give
                        // D:\Out\Models.
                        string sNewDest = s.Replace(_sSourceDir, _sDestDir);
                        if (!Directory.Exists(sNewDest))
                        {
                            Directory.CreateDirectory(sNewDest);
                        }
                        DoConversionRecurse(s, sNewDest, aiRecurseLevel);
                        // The level is already incremented here, so subdirectories at depths 1 to
                        // 4 are reported once, after their contents are done.
                        if (aiRecurseLevel <= RECURSION_DEPTH && FileProcessed != null)
                        {
                            FileProcessed(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relays FileConverter events to this object's subscribers. Any subscriber that is
        /// attached at the moment each event fires will receive it.
        /// </summary>
        private void FileConverter_FileProcessed(string asFileName)
        {
            if (FileProcessed != null)
            {
                FileProcessed(asFileName);
            }
        }

        #endregion
    }
}
