/*
 * Owns a native mesh converter and a native logger wrapper, builds both in the constructor and
 * attaches the logger to the converter. Four boolean conversion options are read and written
 * through NativeMethods. SaveOptions keeps each option's value before its first change, so
 * ResetToLock can write it back. LockValues and ResetToLock also pass through to the shared
 * OptimizeOptions instance. Each read of OptOptions hands that instance the address 4 bytes into
 * the converter's block.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Seltano.Tools.ElricInterop
{
    public partial class MeshConverter : IDisposable
    {
        /// <summary>
        /// Excluded from XML serialization. While it is null, LogMessage drops every message.
        /// </summary>
        [XmlIgnore]
        public ILogger Logger;
        unsafe ELMeshConverter* pConverter;
        unsafe ManagedMeshInfoLogger* pInfoLogger;
        OptimizeOptions gcOptimizeOptions;
        /// <summary>
        /// Maps a conversion option, as an integer, to its value before its first change since the
        /// last lock.
        /// </summary>
        Dictionary<int, bool> gcDirtyValues;
        
        public unsafe MeshConverter()
        {
            pConverter = null;
            pInfoLogger = null;
			gcDirtyValues = new Dictionary<int, bool>();
			
			// Thread affinity spans all the native setup and ends before the managed
			// OptimizeOptions is created.
			Thread.BeginThreadAffinity();

            // 288 bytes for the converter. If Allocate returns null, pConverter stays null.
            ELMeshConverter* pELConverter = (ELMeshConverter*)NativeMethods.Allocate(288u);

            try
            {
                if (pELConverter != null)
                {
                    ELMeshConverter* convert0 = NativeMethods.ConstructMeshConverter(pELConverter);

                    pConverter = convert0;
                }
                else
                    pConverter = null;
            }
            catch(Exception)
            {
                // Frees the raw allocation when the native constructor throws, then rethrows the
                // original exception.
                NativeMethods.Free(pELConverter);
                throw;
            }
            
            // Logger
            ManagedMeshInfoLogger* convert2;
            // An 8-byte block for the logger wrapper. CreateFrom receives it together with this
            // instance.
            ManagedMeshInfoLogger* pMeshInfoLogger = (ManagedMeshInfoLogger*)NativeMethods.Allocate(8u);

            try
            {
                if (pMeshInfoLogger != null)
                {
                    convert2 = NativeMethods.CreateFrom(pMeshInfoLogger, this);

                    pInfoLogger = convert2;
                }
                else
                    pInfoLogger = null;

            }
            catch (Exception)
            {
                NativeMethods.Free(pMeshInfoLogger);
                throw;
            }

            // Attaches the wrapper to the converter. This runs only after both native objects
            // exist.
            NativeMethods.SetConverterLogger(pConverter, (IELLogger*)pInfoLogger);

			Thread.EndThreadAffinity();

			// This instance allocates its own native block. Reading OptOptions later passes it the
			// converter's block through SetParent.
			gcOptimizeOptions = new OptimizeOptions();
		}

        /// <summary>
        /// Resets the converter settings natively. The change is not recorded in gcDirtyValues, so
        /// ResetToLock will not undo it.
        /// </summary>
        public unsafe void SetDefaults()
        {
            Thread.BeginThreadAffinity();
            NativeMethods.SetConverterDefaults(pConverter);
            Thread.EndThreadAffinity();
        }
        public void LockValues()
        {
            gcDirtyValues.Clear();
			gcOptimizeOptions.LockValues( );
        }
        /// <summary>
        /// Writes each kept value back with SetConversionOption directly rather than through the
        /// properties, so nothing is recorded again. It then clears the map and rolls back the
        /// optimisation options the same way.
        /// </summary>
        public unsafe void ResetToLock()
        {
            foreach (KeyValuePair<int, bool> theValue in gcDirtyValues)
            {
                NativeMethods.SetConversionOption(
                    pConverter,
                    (ELMeshConverter.ConversionOption) theValue.Key,
                    theValue.Value
                );
            }
            gcDirtyValues.Clear();
			gcOptimizeOptions.ResetToLock( );
        }
        
        public void LogMessage( int aLoggerID, InfoType aType, string aMessage)
        {
            if (Logger != null)
                Logger.LogMessage( aLoggerID, aType, aMessage );
        }

        /// <summary>
        /// Each conversion flag follows this pattern. SaveOptions runs before the write, so the
        /// kept value is the one in place before the first change.
        /// </summary>
        public unsafe Boolean OptimizeMeshes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return NativeMethods.GetConversionOption( pConverter, ELMeshConverter.ConversionOption.coOptimizeMesh ); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SaveOptions( ELMeshConverter.ConversionOption.coOptimizeMesh );
				NativeMethods.SetConversionOption(pConverter, ELMeshConverter.ConversionOption.coOptimizeMesh, value);                
            }
        }
        public unsafe Boolean ProcessAsHead
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return NativeMethods.GetConversionOption(pConverter, ELMeshConverter.ConversionOption.coProcessAsHead); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SaveOptions( ELMeshConverter.ConversionOption.coProcessAsHead );
                NativeMethods.SetConversionOption(pConverter, ELMeshConverter.ConversionOption.coProcessAsHead, value );                
            }
        }

        public unsafe Boolean UseTestSettings
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return NativeMethods.GetConversionOption(pConverter, ELMeshConverter.ConversionOption.coTestSettigns); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SaveOptions( ELMeshConverter.ConversionOption.coTestSettigns );
                NativeMethods.SetConversionOption(pConverter, ELMeshConverter.ConversionOption.coTestSettigns, value );                
            }
        }
        
        public unsafe Boolean IgnoreMissing
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return NativeMethods.GetConversionOption(pConverter, ELMeshConverter.ConversionOption.coIgnoreMissing); }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SaveOptions( ELMeshConverter.ConversionOption.coIgnoreMissing );
                NativeMethods.SetConversionOption(pConverter, ELMeshConverter.ConversionOption.coIgnoreMissing, value );                
            }
        }

        public unsafe OptimizeOptions OptOptions
        {
            get
            {
                // Points the shared options object at the settings 4 bytes into the converter on
                // every read, then returns that same instance.
                gcOptimizeOptions.SetParent((ELOptimizeOptions*)((IntPtr) pConverter + 4));
                return gcOptimizeOptions;
            }
        }

        /// <summary>
        /// Only the first call for an option since the last lock stores a value. Example:
        /// IgnoreMissing is false at lock and is then set to true and false. The map keeps false.
        /// </summary>
        unsafe void SaveOptions( ELMeshConverter.ConversionOption aeOption )
        {
            if ( !gcDirtyValues.ContainsKey( (int) aeOption ) )
                gcDirtyValues.Add( ( int ) aeOption, NativeMethods.GetConversionOption( pConverter, aeOption ) );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean bDisposing)
        {
            // Dispose() and the finalizer both release the native objects; CleanUp frees each
            // one only once.
            CleanUp();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
