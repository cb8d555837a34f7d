using System;
using System.Collections.Generic;
using System.IO;
using Seltano.Tools.ElricInterop;

namespace Seltano.Tools.Elric.Classes
{
   /// <summary>
   /// This is our main IConverter implementation and our main file/directory parsing class.
   /// </summary>
   public class FileConverter : IConverter
   {
      /// <summary>
      /// Which type of conversion we're doing.
      /// </summary>
      public enum ConvertType
      {
         Mesh,
         Texture,
         Unknown,
      };
      /// <summary>
      /// Formats for texture conversion.
      /// </summary>
      public enum FormatType
      {
         /// <summary>
         /// Numbering starts at 1, so a zero value is not a valid format.
         /// </summary>
         ELTF_DXT1 = 1,
         ELTF_DXT2,
         ELTF_DXT3,
         ELTF_DXT3A,
         ELTF_DXT4,
         ELTF_DXT5,
         ELTF_DXT5A,
         ELTF_DXN
      };

      /// <summary>
      /// Our Mesh converter - should be set to the parent app's global data.
      /// </summary>
      private MeshConverter _MeshConverter;
      /// <summary>
      /// Our Texture converter - should be set to the parent app's global data.
      /// </summary>
      private TextureConverter _TextureConverter;
      /// <summary>
      /// The ILogger interface to log our conversions in.
      /// </summary>
      private ILogger logger;

      /// <summary>
      /// Files to convert.
      /// </summary>
      private string[] _Files;
      /// <summary>
      /// Always ends in a backslash unless empty; file names are appended straight onto it.
      /// </summary>
      private string _sDestDir;
      /// <summary>
      /// Only one file is in flight at a time, so Common_ErrorInfo logs to this id; -1 between
      /// files.
      /// </summary>
      private int curLoggerID;
      private bool _bOverwrite;
      /// <summary>
      /// Used only when _bOverwrite is false: an existing destination is replaced when the source's
      /// LastWriteTime is later.
      /// </summary>
      private bool _bOverwriteIfNewer;
      /// <summary>
      /// Our abort processing flag - gets set by Abort - this is not a public property as it's
      /// part of multithreading - thus protected by aborLock's monitor object.
      /// </summary>
      private bool abortProcessing;

      /// <summary>
      /// The FilterScript to use to filter files.
      /// </summary>
      private FilterScript _Filter;
      /// <summary>
      /// The testing folder to use for Mesh Testing.
      /// </summary>
      private string _MeshTestingFolder;
      /// <summary>
      /// The root folder.
      /// </summary>
      private string _Root;

      public string Root
      {
         get { return _Root; }
         set { _Root = value; }
      }

      /// <summary>
      /// Our FilterScript - may be null to not use one.
      /// </summary>
      public FilterScript FilterScript
      {
         get { return _Filter;  }
         set { _Filter = value; }
      }
      /// <summary>
      /// Our Mesh testing folder path - may be empty.
      /// </summary>
      public string MeshTestingFolder
      {
         get { return _MeshTestingFolder;  }
         set { _MeshTestingFolder = value; }
      }
      /// <summary>
      /// The length of our batch file-list.
      /// </summary>
      public int Length
      {
         // Throws if the constructor was given a null file list.
         get { return _Files.Length; }
      }
      /// <summary>
      /// We raise this in Process after finishing each file during a conversion to
      /// update our main form's progress bar.
      /// </summary>
      public event FileProcessedDelegate FileProcessed;

      /// <summary>
      /// Raised once we finish the batch - in Process as we modify logger.
      /// </summary>
      public event ConversionStateDelegate ConversionFinished;

      /// <summary>
      /// Raised when we initialize the batch - at the beginning of Process - as we change logger to
      /// make sure that we aren't logging in the wrong place.
      /// </summary>
      public event ConversionStateDelegate ConversionStarted;

      /// <summary>
      /// Lock for our Abort function.
      /// </summary>
      private object abortLock = new object();

      /// <summary>
      /// Create our FileConverter.
      /// </summary>
      /// <param name="asFiles">An array of files to work on. Required.</param>
      /// <param name="asDestDir">The destination folder. This must already exist. Required. If given as an empty string, no processing will occur.</param>
      /// <param name="abOverwrite">whether to overwrite existing files in the destination</param>
      /// <param name="aMeshConverter">the MeshConverter with which we should process NIF files.</param>
      /// <param name="aTextureConverter">the TextureConverter with which we should process texture files.</param>
      /// <param name="aLogger">the ILogger instance in which to log processing information</param>
      public FileConverter(string[] asFiles, string asDestDir, bool abOverwrite, bool abOverwriteIfNewer, MeshConverter aMeshConverter,
                           TextureConverter aTextureConverter, ILogger aLogger)
      {
         _Files = asFiles;
         _sDestDir = asDestDir;
         // we need the destination dir to have a trailing \
         if (_sDestDir.Length > 0)
            if (_sDestDir[_sDestDir.Length - 1] != '\\')
               _sDestDir += "\\";
         _bOverwrite = abOverwrite;
         _bOverwriteIfNewer = abOverwriteIfNewer;
         _MeshConverter = aMeshConverter;
         _TextureConverter = aTextureConverter;

         logger = aLogger;
      }

      /// <summary>
      /// Main processing function - for each file, first check whether we should process based on filter options etc.
      /// If we process, then copy again if option set, and log events appropriately in Log object.
      /// </summary>
      // NOTE: Process is called from a separate background thread than the Abort function - care must be taken here not to call
      // any methods which call e.g. Application.DoEvents as the form methods won't be being serviced. etc.
      //  - ONLY raise our ConversionStarted, Finished, and FileProcessed notifications. Conversions etc. take place in the
      //   background thread.
      public void Process()
      {
         // Lock while we set the flag - not necessary but to be sure for the reader's benefit...
         lock(abortLock)
         {
            // Clears any Abort left over from a previous batch, so a converter object can be
            // reprocessed.
            abortProcessing = false;
         }

         // set our loggers as appropriate - this means we don't create two loggers when calling Process.
         _MeshConverter.Logger = logger;
         // The converters are shared with the rest of the app, so the logger is attached for this
         // batch and cleared again at the end.
         _TextureConverter.Logger = logger;
         // add our ErrorInfo delegate to receive error reporting from our converters etc.
         Common.ErrorInfo += Common_ErrorInfo;
         try
         {
            // notify
            if (ConversionStarted != null)
               ConversionStarted();

            // lock our current values so that these get restored when we call ResetToLock.
            _MeshConverter.LockValues();
            // Snapshot of the converter settings; ResetToLock restores it after each file so a filter
            // script's changes only affect that file.
            _TextureConverter.LockValues();
            // for each file ...
            foreach (string file in _Files)
            {
               // check to make sure we haven't been told to abort - must lock first as we don't know when Abort
               // will be called.
               bool doAbort;
               // Abort runs on another thread; the flag is read only under abortLock and tested once
               // per file, so the current file always finishes.
               lock (abortLock)
               {
                  doAbort = abortProcessing;
               }

               if(doAbort)
                  break;
               // skip flag for later use.
               bool bSkip = false;
               // create a QueueInfo for this conversion - we can't be processing more than one file at a time so
               // just store the integer.
               curLoggerID = logger.StartConversion(file);
               // make the full destination path
               string destFullName = _sDestDir + System.IO.Path.GetFileName(file);
               // get the type of file we're dealing with - mesh, normal map
               ConvertType csType = GetConvertType(file);
               // Computed before filtering and passed by ref so the filter script can change the
               // texture type used for conversion.
               TextureConverter.TextureType ttType = TextureConversionUtils.GetTextureType(file);

               // check if we should process this file (only process files which already exist
               // if the user has set the appropriate option, for instance) by asking ShouldProcessFile
               FilterScript.Result filterResult = ShouldProcessFile(file, csType, ref ttType);
               // Skip leaves the file alone; SkipAndCopy and a failed conversion go to the copy step
               // below.
               if (filterResult == FilterScript.Result.Process)
               {
                  // determine which function to use in the converter object
                  if (csType == ConvertType.Mesh)
                  {
                     // convert
                     bool success;
                     // ensure our readonly flag is correct
                     FileInfo tmp = new FileInfo(destFullName);
                     // Clears read-only on an existing destination so the converter can overwrite it.
                     if(tmp.Exists)
                        tmp.IsReadOnly = false;
                     success = _MeshConverter.ConvertMeshFile(file, destFullName, curLoggerID);

                     // copy?
                     if (!success)
                     {
                        // save skip flag
                        bSkip = true;
                     }
                  }
                  else if (csType == ConvertType.Texture)
                  {
                     // NOTE: we cannot use GetExtension as this could fail with texture.nif.dds
                     // replace the existing NIF extension, if any (and the dot) with .dds
                     destFullName = Path.ChangeExtension(destFullName, ".dds");
                     // ensure our readonly flag is correct
                     FileInfo dest = new FileInfo(destFullName);
                     if (dest.Exists)
                        dest.IsReadOnly = false;
                     // convert
                     bool success;
                     // The texture converter is given the destination directory, not a file name, and
                     // writes the .dds there itself.
                     success = _TextureConverter.ConvertTextureFile(ttType, file, Path.GetDirectoryName(destFullName), curLoggerID);
                     // copy?
                     if (!success)
                     {
                        // save skip flag
                        bSkip = true;
                        destFullName = _sDestDir + System.IO.Path.GetFileName(file);
                     }
                     // Also restored below for every file; this extra call runs straight after the
                     // texture conversion.
                     _TextureConverter.ResetToLock();
                  }
               }
               else
               {
                  // Process with a failed conversion and SkipAndCopy both copy; Skip does not.
                  bSkip = filterResult == FilterScript.Result.SkipAndCopy;
               }
               // never 'skip and copy' .tga files
               bSkip = bSkip && Path.GetExtension(file).ToLowerInvariant() != ".tga";

               // copy the original (or maybe converted!) file across if we're supposed to still process it
               if (bSkip)
               {
                  // destFile may be redirected to an existing .dds or .ddx below so the overwrite
                  // tests use its timestamp, but the copy still goes to destFullName.
                  FileInfo destFile = new FileInfo(destFullName);
                  FileInfo srcFile = new FileInfo(file);
                  // start by assuming that we haven't skipped the file, and therefore are going to copy it (whether it already exists or not).
                  bool bWillCopyFile = !File.Exists(destFullName);
                  if (bWillCopyFile && csType == ConvertType.Texture)
                  {
                     // if the above failed and the FileType is a texture, then we might have only
                     // skipped because the destination was a DDS - have to check both DDS and AMD-DDS-former-DirectXML (.DDX) filetypes here.
                     destFile = new FileInfo(Path.ChangeExtension(destFullName, ".dds"));
                     if (destFile.Exists)
                        bWillCopyFile = false;
                     else
                     {
                        destFile = new FileInfo(Path.ChangeExtension(destFullName, ".ddx"));
                        if (destFile.Exists)
                           bWillCopyFile = false;
                     }
                  }

                  // An existing destination is replaced when overwrite is on, or when
                  // overwrite-if-newer is on and the source's LastWriteTime is strictly later.
                  if (!bWillCopyFile)
                  {
                     // check if we want to overwrite anyway
                     if (_bOverwrite)
                        bWillCopyFile = true;
                     else if (_bOverwriteIfNewer)
                     {
                        if (srcFile.LastWriteTime > destFile.LastWriteTime)
                           bWillCopyFile = true;
                     }
                  }

                  // Copying a file onto itself is skipped; the non-short-circuit & still evaluates
                  // both sides, with no side effect here.
                  if (file != destFullName & bWillCopyFile)
                  {
                     // some destination file types for textures are read-only by default.
                     if (destFile.Exists && destFile.IsReadOnly)
                        destFile.IsReadOnly = false;
                     File.Copy(file, destFullName, true);
                     logger.SetDestinationInfo(curLoggerID, "Filename", destFullName);
                  }
               }
               // Run for every file, processed or not, so a filter script's changes never carry over
               // to the next file.
               _MeshConverter.ResetToLock();
               _TextureConverter.ResetToLock();
               logger.FinishConversion(curLoggerID);
               // Later ErrorInfo messages outside a file go to id -1.
               curLoggerID = -1;

               // tell our observers we've finished this file.
               if (FileProcessed != null)
                  FileProcessed(file);
            }
         }
         finally
         {
            // remove our loggers
            _MeshConverter.Logger = null;
            // Unhooked after the loop, even after an abort or an exception, so converter errors after the batch
            // are not logged against a stale id.
            _TextureConverter.Logger = null;
            Common.ErrorInfo -= Common_ErrorInfo;

            // notify
            if (ConversionFinished != null)
               ConversionFinished();
         }
      }

      /// <summary>
      /// set our flag
      /// </summary>
      public void Abort()
      {
         lock (abortLock)
         {
            abortProcessing = true;
         }
      }

      /// <summary>
      /// get our conversion type - that is, has the user dragged a mesh or texture file?
      /// </summary>
      private ConvertType GetConvertType(string asSourceFile)
      {
         // get the extension
         string ext = Path.GetExtension(asSourceFile.ToLower());
         // Matching is case-insensitive; any other extension, or none, gives Unknown and the file
         // is copied unconverted.
         ConvertType csRetVal = ConvertType.Unknown;
         switch (ext)
         {
            case ".nif":
            case ".btr":
            case ".bto":
               csRetVal = ConvertType.Mesh;
               break;
            case ".tga":
            case ".png":
            case ".dds":
               csRetVal = ConvertType.Texture;
               break;
         }
         return csRetVal;
      }

      /// <summary>
      /// decide whether we want to ignore the current file (for various reasons)
      /// </summary>
      private FilterScript.Result ShouldProcessFile(string asSourceFile, ConvertType aeType, ref TextureConverter.TextureType aeTextureType)
      {
         // construct the destination name and find out if it exists or not
         string destFullName = _sDestDir + System.IO.Path.GetFileName(asSourceFile);
         // Lower-cased for the TGA override test below, which probes the lowered path and so
         // relies on a case-insensitive file system.
         string lowerSourceFile = asSourceFile.ToLower();
         // Filter returns whether to Process, to Skip, or to SkipAndCopy.
         FilterScript.Result filterResult = FilterScript.Result.Process;

         // flag for later use..
         bool bDestFileExists = File.Exists(destFullName);
         FileInfo srcFile = new FileInfo(asSourceFile);
         FileInfo destFile = null; // will be set below if required
         // better use new style file info handles
         if (bDestFileExists)
            destFile = new FileInfo(destFullName);

         // check whether there's an existing destination DDS file
         // this can only be the case if we're dealing with textures.
         if (aeType == ConvertType.Texture && (!bDestFileExists))
         {
            // Removes exactly four characters from the last dot, which assumes a three-letter
            // extension: "wall.tga" becomes "wall.dds".
            string destTemp = destFullName.Remove(destFullName.LastIndexOf("."), 4) + ".dds";
            bDestFileExists = File.Exists(destTemp);
            if (bDestFileExists)
               destFile = new FileInfo(destTemp);
            else
            {
               // try DDX
               destTemp = destFullName.Remove(destFullName.LastIndexOf("."), 4) + ".ddx";
               bDestFileExists = File.Exists(destTemp);
               if (bDestFileExists)
                  destFile = new FileInfo(destTemp);
            }
         }

         // first handle dds - we'll skip the texture completely so as not to overwrite
         if (aeType == ConvertType.Texture && lowerSourceFile.Contains(".tga") && File.Exists(lowerSourceFile.Replace(".tga", ".dds").Replace("tgatextures", "ddstextures")))
         {
            // A TGA with a matching DDS, found by swapping .tga for .dds and tgatextures for
            // ddstextures, is never converted; Process then drops the copy too because the source
            // is .tga.
            filterResult = FilterScript.Result.SkipAndCopy;
            logger.LogMessage(curLoggerID, InfoType.Warning, "DDS override: TGA not processed.");
         }
         else if (aeType == ConvertType.Unknown)
         {
            // skip unknown files
            filterResult = FilterScript.Result.SkipAndCopy;
            logger.LogMessage(curLoggerID, InfoType.Warning, "Unknown conversion type.");
         }
         else if (filterResult == FilterScript.Result.Process && bDestFileExists && !_bOverwrite)
         {
            // If we're overwriting based on file difference, test LastWriteTime
            if (_bOverwriteIfNewer)
            {
               // Equal timestamps also skip, so only a strictly newer source is reconverted.
               if (srcFile.LastWriteTime <= destFile.LastWriteTime)
               {
                  filterResult = FilterScript.Result.Skip;
                  logger.LogMessage(curLoggerID, InfoType.Warning, "Newer file already exists in destination.");
               }
            }
            else
            {

               // do not overwrite
               filterResult = FilterScript.Result.Skip;
               logger.LogMessage(curLoggerID, InfoType.Warning, "File already exists in destination.");
            }
         }
         // if all tests have passed, and we have a filter, then process it.
         if (filterResult == FilterScript.Result.Process)
         {
            if (_Filter != null)
            {
               // The filter runs only for files that passed every built-in test, and may change
               // the texture type by ref.
               filterResult = _Filter.RunFilter(asSourceFile, aeType, ref aeTextureType, _MeshConverter, _TextureConverter, curLoggerID);
               if (filterResult != FilterScript.Result.Process)
                  logger.LogMessage(curLoggerID, InfoType.Warning, "Failed FilterScript test.");
            }
         }

         // Runs even after a filter Skip, and can turn that Skip into SkipAndCopy.
         if (aeTextureType == TextureConverter.TextureType.CubeMap && this.GetCubeMapFace(asSourceFile) > 0)
         {
            filterResult = FilterScript.Result.SkipAndCopy;
            logger.LogMessage(curLoggerID, InfoType.Warning, "Subsequent cubemap face.");
         }
         return filterResult;
      }

      /// <summary>
      /// Reads the last two name characters as the face number, e.g. "sky_e01" gives 1; only a "_e"
      /// suffix gives -1 (face 00 also passes the test above). Other names throw FormatException.
      /// </summary>
      private int GetCubeMapFace(string asFileName)
      {
         string filename = Path.GetFileNameWithoutExtension(asFileName).ToLower();
         // emissive...
         if (filename.EndsWith("_e"))
         {
            return -1;
         }
         else
         {
            // get the face number...
            return int.Parse(filename.Substring(filename.Length - 2, 2));
         }
      }

      /// <summary>
      /// Our converter objects raise the ErrorInfo event when they need to log something.
      /// Use this to log it to our individual loggerID.
      /// </summary>
      private void Common_ErrorInfo(SystemType aSysType, InfoType aInfoType, string aMessage)
      {
         // prepend the system type to the message.
         string prependMessage = aSysType.ToString() + aMessage;
         // The system type is prepended with no separator.
         this.logger.LogMessage(curLoggerID, aInfoType, prependMessage);
      }
   }
} // namespace
