/*
 * Keeps a batch converter's settings in plain managed fields behind get/set properties with no
 * checks, so null strings and any mix of flags are accepted. Platform, the constructor and
 * SetDefaults are the only members that call into native code. Each wraps its call in a
 * BeginThreadAffinity/EndThreadAffinity pair, which tells the host that the code depends on the
 * current physical operating-system thread. Dispose frees nothing itself: it runs the overridable
 * Dispose(bool) hook and suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Seltano.Tools.ElricInterop
{
    public class ElricOptions : IDisposable
    {
        /// <summary>
        /// Until assigned, the string fields are null and the flags false, except
        /// _bSaveConfigOnClose, which the constructor sets to true.
        /// </summary>
        private string _sOutputDirectory;

        private bool _bUseFilterScript;

        private string _sFilterScript;

        private bool _bSaveLog;

        private string _sLogFile;

        private bool _bCloseWhenFinished;

        private bool _bSaveConfigOnClose;

        private bool _bDoSubdirectories;

        private bool _bForceOverwrite;

        private bool _bOverwriteIfNewer;

        private bool _bAutoStartConversion;

        private string _sConvertTarget;

        public string OutputDirectory
        {
            get
            {
                return _sOutputDirectory;
            }
            set
            {
                _sOutputDirectory = value;
            }
        }

        public bool UseFilterScript
        {
            // The U1 attributes make each bool cross to native code as a single byte, matching a
            // one-byte native bool instead of the four-byte BOOL that is the default for bool
            // marshalling.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _bUseFilterScript;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _bUseFilterScript = value;
            }
        }

        public string FilterScript
        {
            get
            {
                return _sFilterScript;
            }
            set
            {
                _sFilterScript = value;
            }
        }

        public bool SaveLog
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _bSaveLog;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _bSaveLog = value;
            }
        }

        public string LogFile
        {
            get
            {
                return _sLogFile;
            }
            set
            {
                _sLogFile = value;
            }
        }

        public bool CloseWhenFinished
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _bCloseWhenFinished;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _bCloseWhenFinished = value;
            }
        }

        public bool SaveConfigOnClose
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _bSaveConfigOnClose;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _bSaveConfigOnClose = value;
            }
        }

        public bool DoSubdirectories
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _bDoSubdirectories;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _bDoSubdirectories = value;
            }
        }

        public bool ForceOverwrite
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _bForceOverwrite;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _bForceOverwrite = value;
            }
        }

        public bool OverwriteIfNewer
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _bOverwriteIfNewer;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _bOverwriteIfNewer = value;
            }
        }

        public bool AutoStartConversion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _bAutoStartConversion;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _bAutoStartConversion = value;
            }
        }

        public string ConvertTarget
        {
            get
            {
                return _sConvertTarget;
            }
            set
            {
                _sConvertTarget = value;
            }
        }

        public unsafe string Platform
        {
            get
            {
                // The affinity pair spans both native calls, so they run on the same
                // operating-system thread.
                Thread.BeginThreadAffinity();
                // The value from NativeMethods.GetPlatformName goes straight into
                // NativeMethods.ToManagedString, and the string that comes back is returned
                // unchanged.
                var text = NativeMethods.ToManagedString(NativeMethods.GetPlatformName());
                Thread.EndThreadAffinity();
                return text;
            }
        }

        public ElricOptions()
        {
            Thread.BeginThreadAffinity();
            // NativeMethods.InitializeElricOptions runs before any managed field is set.
            NativeMethods.InitializeElricOptions();
            // Set after the native call, so a new instance starts with this flag true.
            SaveConfigOnClose = true;
            Thread.EndThreadAffinity();
        }

        public void SetDefaults()
        {
            Thread.BeginThreadAffinity();
            // After the native call, the managed fields return to the state a new instance starts with.
            NativeMethods.SetElricOptionsDefaults();
            _sOutputDirectory = null;
            _bUseFilterScript = false;
            _sFilterScript = null;
            _bSaveLog = false;
            _sLogFile = null;
            _bCloseWhenFinished = false;
            _bSaveConfigOnClose = true;
            _bDoSubdirectories = false;
            _bForceOverwrite = false;
            _bOverwriteIfNewer = false;
            _bAutoStartConversion = false;
            _sConvertTarget = null;
            Thread.EndThreadAffinity();
        }

        /// <summary>
        /// Override point for subclasses: bDisposing is true when called from Dispose(). The body
        /// is empty, so the attribute changes nothing at present.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
        }

        public void Dispose()
        {
            // Passes true to mark an explicit dispose rather than a finalizer path.
            Dispose(true);
            // Tells the garbage collector not to run finalization for this object, since disposal
            // has already happened.
            GC.SuppressFinalize(this);
        }
    }
}
