/*
 * Wraps a block of native optimisation settings in public properties that views can bind to. The
 * boolean flags go through NativeMethods.GetOptimizeOption and SetOptimizeOption. ObjectName,
 * BoneSupport, AnimKeyTolerance, BonesPerPartition and NamefilePath are read at fixed byte offsets
 * from pParent. Each setter first calls SetAsDirty, which keeps the value held before the first
 * change since the last lock, then writes the new value and raises PropertyChanged for that
 * property. ResetToLock replays the kept values through the same setters. SetDefaults and ClearAll
 * change the native block in one call and then announce a change for every public property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;

namespace Seltano.Tools.ElricInterop
{
    public partial class OptimizeOptions : INotifyPropertyChanged, ICloneable, IDisposable
    {
        /// <summary>
        /// Native settings block behind every property. The constructor sets it, Dispose(true)
        /// destructs and frees it, and GetParent hands it out as a raw pointer. The offset-based
        /// properties assume its native layout: an int at 4, an int at 8, a float at 12, an int at
        /// 16 and a null-terminated string at 20.
        /// </summary>
        unsafe ELOptimizeOptions* pParent;
		/// <summary>
		/// Maps a property name to the value that property held just before its first change since
		/// the last LockValues or ResetToLock. An empty map means nothing has been changed since
		/// that point, so ResetToLock would do nothing.
		/// </summary>
		Dictionary<string, object> gcDirtyValues;
        
		/// <summary>
		/// Builds the native block in two steps: a raw allocation of 280 bytes, then the native
		/// constructor run on that memory. Only the pointer the native constructor returns is kept
		/// as pParent.
		/// </summary>
		public unsafe OptimizeOptions()
        {
			gcDirtyValues = new Dictionary<string, object>( );

            ELOptimizeOptions* pOptOpt = (ELOptimizeOptions*)NativeMethods.Allocate(280u);

            try
            {
                // A null allocation is not raised as an error. pParent is left null and no native
                // constructor runs.
                if ( pOptOpt != null )
                {
					// The returned pointer, not the raw allocation, becomes pParent. Dispose later
					// hands that same pointer to both the destructor and Free.
					ELOptimizeOptions* pOptOptions = NativeMethods.ConstructOptimizeOptions( pOptOpt );

                    pParent = pOptOptions;
                }
                else
                    pParent = null;
            }
            catch(Exception)
            {
                // If the native constructor throws, pParent was never assigned, so the raw memory
                // is freed here to avoid losing it. The bare throw then rethrows the same
                // exception with its original stack trace.
                NativeMethods.Free(pOptOpt);

                throw;
            }
        }
        /// <summary>
        /// Destructs and frees the native block only when the argument is true, as Dispose()
        /// passes. A false argument releases nothing. Every property dereferences pParent, so no
        /// member may be used after disposal.
        /// </summary>
        protected virtual unsafe void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
				ELOptimizeOptions* pOptOpt = pParent;

				if (pOptOpt != null)
				{
					// The native destructor runs before Free, so the settings are torn down while
					// their memory is still valid.
					pParent = null;
					NativeMethods.DestructOptimizeOptions(pOptOpt);
					NativeMethods.Free(pOptOpt);
				}
			}
        }
        /// <summary>
        /// Lets the native side overwrite the settings with its defaults in one call. These writes
        /// skip the setters, so gcDirtyValues records nothing and ResetToLock will not undo them.
        /// </summary>
        public unsafe void SetDefaults()
        {
            // Thread affinity is held around the native call so the host keeps the call on the
            // same operating-system thread.
            Thread.BeginThreadAffinity();
            NativeMethods.SetOptimizeDefaults(pParent);
            Thread.EndThreadAffinity();

            // Raised for every public property, because which values the native call changed is
            // not tracked, and bound views must reread all of them.
            NotifyAllPropertiesChanged();            
        }
        /// <summary>
        /// Makes the current values the rollback point by forgetting every kept original. The next
        /// change to each property records that property afresh.
        /// </summary>
        public void LockValues()
        {
            gcDirtyValues.Clear();
        }
        /// <summary>
        /// Restores each changed property to its value at the last lock by invoking its public
        /// setter through reflection. This writes the native block and raises PropertyChanged for
        /// each restored property. Example: RemoveExtraNormals is false at lock and is then set to
        /// true, false and true. The map holds false, so this call writes false.
        /// </summary>
        public void ResetToLock()
        {
            Type type = typeof(OptimizeOptions);

            // Each setter calls SetAsDirty, but the key being restored is already present. Nothing
            // is added, so the dictionary is not modified while it is enumerated.
            foreach (KeyValuePair<string, object> eachKey in gcDirtyValues)
            {
                // The lookup uses the name passed to SetAsDirty, so each setter's string literal
                // must equal its property name exactly.
                PropertyInfo pInfo = type.GetProperty(eachKey.Key);

                object[] parameters = new object[1];
                parameters[0] = eachKey.Value;

                // The setter takes one argument, so the stored boxed value is passed as a
                // one-element array. Enum and float values come back as the same boxed types their
                // getters returned.
                pInfo.GetSetMethod().Invoke(this, parameters);
            }
            // Clearing after the loop makes the restored values the new rollback point.
            gcDirtyValues.Clear();
        }
        /// <summary>
        /// Works like SetDefaults, but with the native clear call. The resulting values are decided
        /// natively, and gcDirtyValues records nothing.
        /// </summary>
        public unsafe void ClearAll()
        {
            Thread.BeginThreadAffinity();
            NativeMethods.ClearOptimizeOptions(pParent);
            Thread.EndThreadAffinity();

            NotifyAllPropertiesChanged();
        }
		/// <summary>
		/// Returns the native block itself. This object still owns it and frees it in
		/// Dispose(true), so callers must not free it or keep it past disposal.
		/// </summary>
		public unsafe ELOptimizeOptions* GetParent( )
		{
			return ( pParent );
		}
        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local before the null test. If the last handler unsubscribes
        /// between the test and the call, the call still uses the non-null copy.
        /// </summary>
        protected virtual void raise_PropertyChanged(object value0, PropertyChangedEventArgs value1)
        {
            PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
            if (propertyChangedEventHandler != null)
            {
                 propertyChangedEventHandler(value0, value1);
            }
        }
        /// <summary>
        /// Each boolean property follows this pattern. The getter asks the native side for one flag
        /// by its enum value. The setter records the old value, writes the new one with
        /// SetOptimizeOption and raises PropertyChanged with the property's own name. That name
        /// must match the property, because ResetToLock looks properties up by it.
        /// </summary>
        public unsafe Boolean RemoveDuplicateProperties
        {
            // MarshalAs U1 marks the boolean as a one-byte value.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveDuplicateProperties);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Runs before the native write, so the kept value is the one in place before this
                // change. Calling it afterwards would record the new value and make rollback a
                // no-op.
                SetAsDirty("RemoveDuplicateProperties");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveDuplicateProperties, value);
                string memberName = "RemoveDuplicateProperties";
                // Raised even when the new value equals the old one. Each assignment notifies
                // bound views.
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveBadTextureProperties
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveBadTextureProperties);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveBadTextureProperties");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveBadTextureProperties, value);
                string memberName = "RemoveBadTextureProperties";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveMultiMaterialNodes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveMultiMaterialNodes);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveMultiMaterialNodes");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveMultiMaterialNodes, value);
                string memberName = "RemoveMultiMaterialNodes";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveChildlessNodes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveChildlessNodes);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveChildlessNodes");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveChildlessNodes, value);
                string memberName = "RemoveChildlessNodes";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveUselessChildNodes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveUselessChildNodes);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveUselessChildNodes");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveUselessChildNodes, value);
                string memberName = "RemoveUselessChildNodes";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean MergeSiblingNodes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coMergeSiblingNodes);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("MergeSiblingNodes");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coMergeSiblingNodes, value);
                string memberName = "MergeSiblingNodes";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean MergeSiblingTriShapes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coMergeSiblingTriShapes);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("MergeSiblingTriShapes");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coMergeSiblingTriShapes, value);
                string memberName = "MergeSiblingTriShapes";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean DontMergeAlphaBlended
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coDontMergeAlphaBlended);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("DontMergeAlphaBlended");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coDontMergeAlphaBlended, value);
                string memberName = "DontMergeAlphaBlended";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveDegenerateTriShapeData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveDegenerateTriShapeData);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveDegenerateTriShapeData");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveDegenerateTriShapeData, value);
                string memberName = "RemoveDegenerateTriShapeData";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        /// <summary>
        /// This property reads and writes the coTstripsOnBSTCmds flag.
        /// </summary>
        public unsafe Boolean NiTriShapeVertexCacheOptimization
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coTstripsOnBSTCmds);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("NiTriShapeVertexCacheOptimization");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coTstripsOnBSTCmds, value);
                string memberName = "NiTriShapeVertexCacheOptimization";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveExtraTextureCoords
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraTextureCoords);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveExtraTextureCoords");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraTextureCoords, value);
                string memberName = "RemoveExtraTextureCoords";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveExtraNormals
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraNormals);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveExtraNormals");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraNormals, value);
                string memberName = "RemoveExtraNormals";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveExtraVis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraVis);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveExtraVis");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraVis, value);
                string memberName = "RemoveExtraVis";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveExtraLookAt
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraLookAt);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveExtraLookAt");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraLookAt, value);
                string memberName = "RemoveExtraLookAt";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveHiddenBones
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveHiddenBones);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveHiddenBones");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveHiddenBones, value);
                string memberName = "RemoveHiddenBones";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean PreprocessCollisionGeometry
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coPreprocessCollisionGeometry);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("PreprocessCollisionGeometry");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coPreprocessCollisionGeometry, value);
                string memberName = "PreprocessCollisionGeometry";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean ReduceAnimationKeys
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coReduceAnimationKeys);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("ReduceAnimationKeys");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coReduceAnimationKeys, value);
                string memberName = "ReduceAnimationKeys";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveExtraData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraData);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveExtraData");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveExtraData, value);
                string memberName = "RemoveExtraData";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
		public unsafe Boolean SortByTexturingProperties
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coSortByTexturingProperties);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("SortByTexturingProperties");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coSortByTexturingProperties, value);
                string memberName = "SortByTexturingProperties";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean WeldHardwareSkin
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coWeldHardwareSkin);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("WeldHardwareSkin");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coWeldHardwareSkin, value);
                string memberName = "WeldHardwareSkin";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean MoveBonesBeforeSkins
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coMoveBonesBeforeSkins);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("MoveBonesBeforeSkins");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coMoveBonesBeforeSkins, value);
                string memberName = "MoveBonesBeforeSkins";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        /// <summary>
        /// Stored directly as a 4-byte float at byte offset 12 of the native block, with no
        /// NativeMethods call and no thread-affinity bracket.
        /// </summary>
        public unsafe float AnimKeyTolerance
        {
            get
            {
                float result = *(float*)((IntPtr) pParent + 12);
                return result;
            }
            set
            {
                // SetAsDirty reads through this same getter, so the kept value is the float found
                // at offset 12 before the write.
                SetAsDirty("AnimKeyTolerance");
                *(float*)((IntPtr) pParent + 12) = value;
                string memberName = "AnimKeyTolerance";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        /// <summary>
        /// A 32-bit integer at byte offset 16. No range check is made, so zero, negative and very
        /// large values are all written as given.
        /// </summary>
        public unsafe Int32 BonesPerPartition
        {
            get
            {
                return (*(Int32*)((IntPtr) pParent + 16));
            }
            set
            {
                SetAsDirty("BonesPerPartition");
                *(Int32*)((IntPtr) pParent + 16) = value;
                string memberName = "BonesPerPartition";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        /// <summary>
        /// Stored as a 32-bit integer at offset 4. The getter casts whatever integer is there, so a
        /// number outside the enum comes back as an undefined ObjectNameOption instead of failing.
        /// </summary>
        public unsafe OptimizeOptions.ObjectNameOption ObjectName
        {
            get
            {
                return (OptimizeOptions.ObjectNameOption)(*(Int32*)((IntPtr) pParent + 4));
            }
            set
            {
                // The recorded value is the boxed enum, which ResetToLock hands back to this
                // setter unchanged.
                SetAsDirty("ObjectName");
                *(Int32*)((IntPtr) pParent + 4) = (Int32) value;
                string memberName = "ObjectName";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        /// <summary>
        /// Same scheme as ObjectName, using the integer at offset 8.
        /// </summary>
        public unsafe OptimizeOptions.BoneSupportOption BoneSupport
        {
            get
            {
                return (OptimizeOptions.BoneSupportOption)(*(Int32*)((IntPtr) pParent + 8));
            }
            set
            {
                SetAsDirty("BoneSupport");
                *(Int32*)((IntPtr) pParent + 8) = (Int32) value;
                string memberName = "BoneSupport";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        /// <summary>
        /// Read-only. It builds a managed string from the null-terminated 8-bit characters starting
        /// at byte offset 20, decoded with the system's default ANSI code page. With no setter it
        /// never enters gcDirtyValues, but NotifyAllPropertiesChanged still raises PropertyChanged
        /// for it.
        /// </summary>
        public unsafe string NamefilePath
        {
            get
            {
                Thread.BeginThreadAffinity();
                ELOptimizeOptions* pOptOptions = pParent;
                Thread.EndThreadAffinity();
                // A new managed string is built on every read, so later native changes show up on
                // the next read.
                return new string ( (sbyte*) ( (IntPtr) pOptOptions + 20 ) );
            }
        }		
		public unsafe Boolean EndianConvert
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coEndianConvert);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("EndianConvert");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coEndianConvert, value);
                string memberName = "EndianConvert";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean PackHKTristrips
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coPackHKTristrips);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("PackHKTristrips");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coPackHKTristrips, value);
                string memberName = "PackHKTristrips";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }		
		public unsafe Boolean MoveEditorMarkersToRoot
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coMoveEditorMarkersToRoot);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("MoveEditorMarkersToRoot");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coMoveEditorMarkersToRoot, value);
                string memberName = "MoveEditorMarkersToRoot";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean RemoveEditorMarkers
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveEditorMarkers);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("RemoveEditorMarkers");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coRemoveEditorMarkers, value);
                string memberName = "RemoveEditorMarkers";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean OptimizeTriangleOrder
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coOptimizeTriangleOrder);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("OptimizeTriangleOrder");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coOptimizeTriangleOrder, value);
                string memberName = "OptimizeTriangleOrder";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }
        public unsafe Boolean ClearUnusedMaterialValues
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return NativeMethods.GetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coClearUnusedMaterialValues);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetAsDirty("ClearUnusedMaterialValues");
                NativeMethods.SetOptimizeOption(pParent, ELOptimizeOptions.OptimizeOption.coClearUnusedMaterialValues, value);
                string memberName = "ClearUnusedMaterialValues";
                raise_PropertyChanged(this, new PropertyChangedEventArgs(memberName));
            }
        }

		/// <summary>
		/// Keeps the named property's current value by calling its getter through reflection, but
		/// only if no value is kept yet, so the first value since the last lock wins. If the name
		/// matches no public instance property, GetProperty returns null and the call throws a
		/// NullReferenceException before the native write.
		/// </summary>
		void SetAsDirty(string asProp)
		{
			if ( !gcDirtyValues.ContainsKey( asProp ) )
			{
				PropertyInfo info = typeof( OptimizeOptions ).GetProperty( asProp );
			
				// Boxes the getter's result, so a float, int, enum or bool is stored with its own
				// type.
				object eachValue = info.GetGetMethod().Invoke( this, null );

				gcDirtyValues.Add( asProp, eachValue );
			}
		}
		/// <summary>
		/// Raises PropertyChanged once for each public instance property found by reflection,
		/// read-only NamefilePath included. The order is whatever GetProperties returns, which need
		/// not be declaration order, so handlers must not rely on it.
		/// </summary>
		void NotifyAllPropertiesChanged( )
		{
			PropertyInfo[] aProps = typeof( OptimizeOptions ).GetProperties( BindingFlags.Public | BindingFlags.Instance );
            
			for (int i = 0; i < aProps.Length; i++)
			{
                string info = aProps[i].Name;
				
				raise_PropertyChanged( this, new PropertyChangedEventArgs( info ) );
			}
		}
		void NotifyPropertyChanged(String info)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Standard dispose entry point. It frees the native block and then tells the garbage
        /// collector to skip finalizing this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// These numbers are what BoneSupport writes as an integer at offset 8, so they must match
        /// the native meaning of each value.
        /// </summary>
        public enum BoneSupportOption : int
        {
            Hardware = 0,
            Software = 1,
            Both = 2
        }
        
        /// <summary>
        /// Declared out of numeric order. Only the numbers count, because ObjectName stores them as
        /// raw integers at offset 4.
        /// </summary>
        public enum ObjectNameOption : int
        {
            RemoveAll = 2,            
            NameAll = 0,
            LeaveAll = 1            
        }

    }
}
