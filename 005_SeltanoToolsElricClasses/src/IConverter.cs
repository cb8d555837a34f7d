using System;

namespace Seltano.Tools.Elric.Classes
{
   /// <summary>
   /// Delegate, raised after a single file during our Process method.
   /// </summary>
   /// <param name="asFileName"></param>
   public delegate void FileProcessedDelegate(string asFileName);
   /// <summary>
   /// Delegate raised at the start and end of a batch processing state.
   /// </summary>
   public delegate void ConversionStateDelegate();

   /// <summary>
   /// This interface defines a class which has a list of files which are to be worked on.
   /// </summary>
   public interface IConverter
    {
        /// <summary>
        /// The FilterScript to use with our IConverter, or null to not use it.
        /// </summary>
        FilterScript FilterScript
        {
            get;
            set;
        }
        /// <summary>
        /// The number of files to process.
        /// </summary>
        int Length
        {
            // Used for progress, e.g. the progress bar range matching the FileProcessed count.
            get;
        }
        /// <summary>
        /// Do the actual processing.
        /// </summary>
        void Process();
        /// <summary>
        /// Set a flag s.t. the next iteration doesn't iterate.
        /// </summary>
        void Abort();

        /// <summary>
        /// Needed for progress updates.
        /// </summary>
        event FileProcessedDelegate FileProcessed;
        /// <summary>
        /// Needed for tiding the UI appropriately.
        /// </summary>
        event ConversionStateDelegate ConversionFinished;
        /// <summary>
        /// Raised on the worker thread at the start of Process, before any file is handled.
        /// </summary>
        event ConversionStateDelegate ConversionStarted;
    }
}
