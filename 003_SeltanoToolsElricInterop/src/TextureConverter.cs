/*
 * Exposes a native texture converter's global settings as managed properties and remembers, for
 * each setting, the value it had before its first change since the last baseline. Every setter
 * first calls a save helper, which reads the native value only if none is held yet, and then
 * writes the new value. ResetToLock writes those held values back and LockValues discards them, so
 * the current settings become the new baseline. The constructor initializes the native converter
 * and installs a native logger built around this instance, and LogMessage passes messages on to
 * the Logger field when it is set.
 */
namespace Seltano.Tools.ElricInterop
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Xml.Serialization;

    public unsafe partial class TextureConverter : IDisposable
    {
        /// <summary>
        /// The saved flags start false, so the first change of each setting after construction
        /// records its native value. Thread affinity brackets the native setup so the managed
        /// thread stays tied to one OS thread while it runs.
        /// </summary>
        public TextureConverter()
        {
            gcDirtyValues = new System.Collections.Generic.Dictionary<int, bool>();
            bForcedFormatSaved = false;
            bQuarteringThresholdSaved = false;
            uiSavedQuarteringThreshold = 0u;
            bBC7QuarteringThresholdSaved = false;
            uiSavedBC7QuarteringThreshold = 0u;

            Thread.BeginThreadAffinity();
            NativeMethods.InitializeConverter();

            // The 8 bytes are allocated first and the logger is built in place. If the constructor
            // throws, bConstructed stays false and the finally block frees the memory. If the
            // allocation returns null, no logger is built and SetLogger receives null.
            ManagedTextureInfoLogger* pMemory = (ManagedTextureInfoLogger*)NativeMethods.Allocate(8u);
            ManagedTextureInfoLogger* pLogger;
            bool bConstructed = false;
            try
            {
                pLogger = pMemory != null ? NativeMethods.ConstructInfoLogger(pMemory, this) : null;
                bConstructed = true;
            }
            finally
            {
                if (!bConstructed)
                {
                    NativeMethods.Free(pMemory);
                }
            }

            // The pointer is kept so the native logger can be released later through
            // ReleaseNativeLogger.
            pInfoLogger = pLogger;
            NativeMethods.SetLogger((IELLogger*)pLogger);
            Thread.EndThreadAffinity();
        }

        ~TextureConverter()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // Dispose() calls this with true and the finalizer with false; both release the
            // native logger, which ReleaseNativeLogger frees only once.
            ReleaseNativeLogger();
        }

        /// <summary>
        /// Makes the current native settings the baseline by forgetting every recorded original.
        /// For example, after the lock the next change to any setting records its value again.
        /// </summary>
        public void LockValues()
        {
            gcDirtyValues.Clear();
            bBC7QuarteringThresholdSaved = false;
            bQuarteringThresholdSaved = false;
            bForcedFormatSaved = false;
        }

        public void LogMessage(int aLoggerID, InfoType aeType, string asMessage)
        {
            // Copying the field into a local means a null assigned between the check and the call
            // can't cause a NullReferenceException. Messages are dropped while Logger is null.
            ILogger logger = Logger;
            if (logger != null)
            {
                logger.LogMessage(aLoggerID, aeType, asMessage);
            }
        }

        /// <summary>
        /// Restores only the settings changed since the last lock, using the first recorded value
        /// of each. For example, if GenerateMipMaps was true at the lock and then set to false,
        /// true and false, the dictionary holds true and that is written back. LockValues runs
        /// last, so the restored state becomes the new baseline.
        /// </summary>
        public void ResetToLock()
        {
            foreach (System.Collections.Generic.KeyValuePair<int, bool> entry in gcDirtyValues)
            {
                // Keys are stored as int and cast back to the native option enum.
                NativeMethods.SetOption((ELTextureConverter.ConversionOption)entry.Key, entry.Value);
            }

            if (bForcedFormatSaved)
            {
                NativeMethods.SetForcedFormat(eSavedForcedFormat);
            }

            if (bQuarteringThresholdSaved)
            {
                NativeMethods.SetQuarteringThreshold(uiSavedQuarteringThreshold);
            }

            if (bBC7QuarteringThresholdSaved)
            {
                NativeMethods.SetBC7QuarteringThreshold(uiSavedBC7QuarteringThreshold);
            }

            LockValues();
        }

        /// <summary>
        /// Like the other save helpers, this records only on the first change after a lock, so
        /// later changes never overwrite the original.
        /// </summary>
        private void SaveBC7QuarteringThreshold()
        {
            if (!bBC7QuarteringThresholdSaved)
            {
                uiSavedBC7QuarteringThreshold = NativeMethods.GetBC7QuarteringThreshold();
                bBC7QuarteringThresholdSaved = true;
            }
        }

        private void SaveForcedFormatType()
        {
            if (!bForcedFormatSaved)
            {
                eSavedForcedFormat = NativeMethods.GetForcedFormat();
                bForcedFormatSaved = true;
            }
        }

        private void SaveOption(ELTextureConverter.ConversionOption aeOption)
        {
            // Keyed by the option's numeric value, so each option holds at most one recorded
            // original.
            if (!gcDirtyValues.ContainsKey((int)aeOption))
            {
                gcDirtyValues.Add((int)aeOption, NativeMethods.GetOption(aeOption));
            }
        }

        private void SaveQuarteringThreshold()
        {
            if (!bQuarteringThresholdSaved)
            {
                uiSavedQuarteringThreshold = NativeMethods.GetQuarteringThreshold();
                bQuarteringThresholdSaved = true;
            }
        }

        /// <summary>
        /// Suppressing finalization stops the finalizer from calling Dispose(false) later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Goes straight to the native call without any save helper, so ResetToLock can't undo
        /// defaults for settings not already recorded.
        /// </summary>
        public void SetDefaults()
        {
            Thread.BeginThreadAffinity();
            NativeMethods.SetDefaults();
            Thread.EndThreadAffinity();
        }

        public static string GetTextureFormatName(TextureConverter.ForcedTextureFormat aeFormat)
        {
            Thread.BeginThreadAffinity();
            // The managed enum is cast to the native enum by numeric value before the native name
            // lookup.
            string name = NativeMethods.ToManagedString(NativeMethods.GetForcedFormatName((ELTextureConverter.ForcedTextureFormat)aeFormat));
            Thread.EndThreadAffinity();
            return name;
        }

        /// <summary>
        /// Excluded from XmlSerializer output; a public field would otherwise be serialized.
        /// </summary>
        [XmlIgnore]
        public ILogger Logger;

        /// <summary>
        /// Every bool option property follows this pattern: the getter reads the live native value,
        /// and the setter records the original before writing.
        /// </summary>
        public bool FormatConvertOnly
        {
            get { return NativeMethods.GetOption(ELTextureConverter.ConversionOption.FormatConvertOnly); }
            set
            {
                SaveOption(ELTextureConverter.ConversionOption.FormatConvertOnly);
                NativeMethods.SetOption(ELTextureConverter.ConversionOption.FormatConvertOnly, value);
            }
        }

        public bool ForceBelowThreshold
        {
            get { return NativeMethods.GetOption(ELTextureConverter.ConversionOption.ForceBelowThreshold); }
            set
            {
                SaveOption(ELTextureConverter.ConversionOption.ForceBelowThreshold);
                NativeMethods.SetOption(ELTextureConverter.ConversionOption.ForceBelowThreshold, value);
            }
        }

        public TextureConverter.ForcedTextureFormat ForcedFormat
        {
            // Casts go by numeric value in both directions between the managed and native format
            // enums.
            get { return (TextureConverter.ForcedTextureFormat)NativeMethods.GetForcedFormat(); }
            set
            {
                // Records the format before its first change so ResetToLock can restore it.
                SaveForcedFormatType();
                NativeMethods.SetForcedFormat((ELTextureConverter.ForcedTextureFormat)value);
            }
        }

        public bool GenerateMipMaps
        {
            get { return NativeMethods.GetOption(ELTextureConverter.ConversionOption.GenerateMipMaps); }
            set
            {
                SaveOption(ELTextureConverter.ConversionOption.GenerateMipMaps);
                NativeMethods.SetOption(ELTextureConverter.ConversionOption.GenerateMipMaps, value);
            }
        }

        public bool IgnoreMissing
        {
            get { return NativeMethods.GetOption(ELTextureConverter.ConversionOption.IgnoreMissing); }
            set
            {
                SaveOption(ELTextureConverter.ConversionOption.IgnoreMissing);
                NativeMethods.SetOption(ELTextureConverter.ConversionOption.IgnoreMissing, value);
            }
        }

        public bool KeepFormat
        {
            get { return NativeMethods.GetOption(ELTextureConverter.ConversionOption.KeepFormat); }
            set
            {
                SaveOption(ELTextureConverter.ConversionOption.KeepFormat);
                NativeMethods.SetOption(ELTextureConverter.ConversionOption.KeepFormat, value);
            }
        }

        public bool MultiThreadConvert
        {
            get { return NativeMethods.GetOption(ELTextureConverter.ConversionOption.MultiThreadConvert); }
            set
            {
                SaveOption(ELTextureConverter.ConversionOption.MultiThreadConvert);
                NativeMethods.SetOption(ELTextureConverter.ConversionOption.MultiThreadConvert, value);
            }
        }

        public bool QuarterNormals
        {
            get { return NativeMethods.GetOption(ELTextureConverter.ConversionOption.QuarterNormals); }
            set
            {
                SaveOption(ELTextureConverter.ConversionOption.QuarterNormals);
                NativeMethods.SetOption(ELTextureConverter.ConversionOption.QuarterNormals, value);
            }
        }

        public string BC7QuarteringThreshold
        {
            get
            {
                // Zero is shown as "NONE"; any other value appears as decimal text. The native
                // value is read twice.
                string threshold = "NONE";
                if (NativeMethods.GetBC7QuarteringThreshold() != 0u)
                {
                    threshold = NativeMethods.GetBC7QuarteringThreshold().ToString();
                }
                return threshold;
            }
            set
            {
                SaveBC7QuarteringThreshold();
                uint threshold;
                // Any text that uint.TryParse rejects becomes 0. This covers "NONE", null,
                // negative numbers and values above 4294967295. For example, "512" stores 512, and
                // "NONE" stores 0, which the getter reports as "NONE" again.
                if (!uint.TryParse(value, out threshold))
                {
                    threshold = 0u;
                }
                NativeMethods.SetBC7QuarteringThreshold(threshold);
            }
        }

        /// <summary>
        /// Same string mapping as BC7QuarteringThreshold, but for the general quartering threshold,
        /// with its own saved flag and value.
        /// </summary>
        public string QuarteringThreshold
        {
            get
            {
                string threshold = "NONE";
                if (NativeMethods.GetQuarteringThreshold() != 0u)
                {
                    threshold = NativeMethods.GetQuarteringThreshold().ToString();
                }
                return threshold;
            }
            set
            {
                SaveQuarteringThreshold();
                uint threshold;
                if (!uint.TryParse(value, out threshold))
                {
                    threshold = 0u;
                }
                NativeMethods.SetQuarteringThreshold(threshold);
            }
        }

        public bool UseTestSettings
        {
            get { return NativeMethods.GetOption(ELTextureConverter.ConversionOption.UseTestSettings); }
            set
            {
                // Same record-then-write order as the other options; reversing it would record the
                // new value as the original.
                SaveOption(ELTextureConverter.ConversionOption.UseTestSettings);
                NativeMethods.SetOption(ELTextureConverter.ConversionOption.UseTestSettings, value);
            }
        }

        /// <summary>
        /// Native logger owned by this instance, built in the constructor; it is null if the
        /// allocation returned null.
        /// </summary>
        private ManagedTextureInfoLogger* pInfoLogger;

        /// <summary>
        /// Maps an option's int value to its value before the first change since the last lock; it
        /// is emptied by LockValues.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, bool> gcDirtyValues;
        /// <summary>
        /// Each flag says whether the saved value next to it is meaningful; the value is used only
        /// while the flag is true.
        /// </summary>
        private bool bForcedFormatSaved;
        private ELTextureConverter.ForcedTextureFormat eSavedForcedFormat;
        private bool bQuarteringThresholdSaved;
        private uint uiSavedQuarteringThreshold;
        private bool bBC7QuarteringThresholdSaved;
        private uint uiSavedBC7QuarteringThreshold;

        /// <summary>
        /// BC7 takes 6 because there is no BC6 member. Conversions cast by number, so changing a
        /// value changes which native format it maps to.
        /// </summary>
        public enum ForcedTextureFormat
        {
            NONE = 0,
            BC1 = 1,
            BC2 = 2,
            BC3 = 3,
            BC4 = 4,
            BC5 = 5,
            BC7 = 6,
        };

        public enum TextureType
        {
            Diffuse = 0,
            NormalMap = 1,
            ModelSpaceNormalMap = 2,
            SpecularSmoothMap = 3,
            CubeMap = 4,
            /// <summary>
            /// Unknown shares 0 with Diffuse, so the two compare equal and can't be told apart once
            /// stored.
            /// </summary>
            Unknown = 0,
        };
    }
}
