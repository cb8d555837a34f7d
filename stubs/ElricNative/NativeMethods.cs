/*
 * Stand-in for the native converter library that ElricInterop wraps: a DirectX-based mesh and
 * texture converter that can't be had here. Only the entry points ElricInterop calls, in managed
 * code compiled into ElricInterop. Blocks are real native memory holding the option values at the
 * layout the wrappers read (ELOptimizeOptions: flag bits at 0, ints at 4, 8 and 16, a float at 12,
 * a name-file path at 20). A conversion writes the source's bytes to the destination and reports
 * through the converter's logger; it does not change the data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Seltano.Tools.ElricInterop
{
    public struct IELLogger { }
    public struct ManagedMeshInfoLogger { }
    public struct ManagedTextureInfoLogger { }

    public struct ELMeshConverter
    {
        public enum ConversionOption { coOptimizeMesh, coProcessAsHead, coTestSettigns, coIgnoreMissing }
    }

    public struct ELTextureConverter
    {
        public enum ConversionOption { FormatConvertOnly, ForceBelowThreshold, GenerateMipMaps, IgnoreMissing, KeepFormat, MultiThreadConvert, QuarterNormals, UseTestSettings }
        public enum ForcedTextureFormat { NONE, BC1, BC2, BC3, BC4, BC5, BC7 }
    }

    public struct ELOptimizeOptions
    {
        public enum OptimizeOption
        {
            coRemoveDuplicateProperties, coRemoveBadTextureProperties, coRemoveMultiMaterialNodes, coRemoveChildlessNodes,
            coRemoveUselessChildNodes, coMergeSiblingNodes, coMergeSiblingTriShapes, coDontMergeAlphaBlended,
            coRemoveDegenerateTriShapeData, coTstripsOnBSTCmds, coRemoveExtraTextureCoords, coRemoveExtraNormals,
            coRemoveExtraVis, coRemoveExtraLookAt, coRemoveHiddenBones, coPreprocessCollisionGeometry,
            coReduceAnimationKeys, coSortByTexturingProperties, coWeldHardwareSkin, coOptimizeTriangleOrder,
            coMoveBonesBeforeSkins, coRemoveEditorMarkers, coMoveEditorMarkersToRoot, coRemoveExtraData,
            coClearUnusedMaterialValues, coEndianConvert, coPackHKTristrips
        }
    }

    internal static unsafe class NativeMethods
    {
        private const int OptimizeSizeC = 280;
        private static readonly HashSet<IntPtr> Allocated = new HashSet<IntPtr>();
        private static readonly Dictionary<IntPtr, IntPtr> MeshLoggers = new Dictionary<IntPtr, IntPtr>();
        private static IELLogger* pTextureLogger;
        private static uint uiTextureOptions, uiQuarteringThreshold, uiBC7QuarteringThreshold;
        private static ELTextureConverter.ForcedTextureFormat eForcedFormat;
        private static readonly Dictionary<ELTextureConverter.ForcedTextureFormat, IntPtr> FormatNames = new Dictionary<ELTextureConverter.ForcedTextureFormat, IntPtr>();

        private static readonly IntPtr Platform = Marshal.StringToHGlobalAnsi(Environment.OSVersion.Platform.ToString());

        internal static bool InitElricLib() { return true; }
        internal static void ShutdownElricLib() { }

        internal static sbyte* GetPlatformName() { return (sbyte*)Platform; }
        internal static void InitializeElricOptions() { }
        internal static void SetElricOptionsDefaults() { }

        internal static void* Allocate(uint auiSize)
        {
            IntPtr Block = Marshal.AllocHGlobal((int)auiSize);
            lock (Allocated) Allocated.Add(Block);
            return (void*)Block;
        }

        /// <summary>
        /// Frees only blocks that Allocate handed out; a block inside another one is left alone.
        /// </summary>
        internal static void Free(void* apBlock)
        {
            lock (Allocated)
            {
                if (Allocated.Remove((IntPtr)apBlock))
                    Marshal.FreeHGlobal((IntPtr)apBlock);
            }
        }

        private static void Zero(void* apBlock, int aiSize)
        {
            for (int i = 0; i < aiSize; ++i)
                ((byte*)apBlock)[i] = 0;
        }

        // Loggers: the 8-byte block holds a handle to the managed converter that receives messages.

        private static void* MakeLogger(void* apBlock, object aTarget)
        {
            *(IntPtr*)apBlock = GCHandle.ToIntPtr(GCHandle.Alloc(aTarget));
            return apBlock;
        }

        internal static ManagedMeshInfoLogger* CreateFrom(ManagedMeshInfoLogger* apBlock, MeshConverter aConverter)
        {
            return (ManagedMeshInfoLogger*)MakeLogger(apBlock, aConverter);
        }

        internal static ManagedTextureInfoLogger* ConstructInfoLogger(ManagedTextureInfoLogger* apBlock, TextureConverter aConverter)
        {
            return (ManagedTextureInfoLogger*)MakeLogger(apBlock, aConverter);
        }

        internal static void ReleaseInfoLogger(void* apLogger)
        {
            GCHandle.FromIntPtr(*(IntPtr*)apLogger).Free();
        }

        private static void Log(IELLogger* apLogger, int aLoggerID, InfoType aeType, string asMessage)
        {
            if (apLogger == null)
                return;
            object Target = GCHandle.FromIntPtr(*(IntPtr*)apLogger).Target;
            if (Target is MeshConverter Mesh)
                Mesh.LogMessage(aLoggerID, aeType, asMessage);
            else
                ((TextureConverter)Target).LogMessage(aLoggerID, aeType, asMessage);
        }

        /// <summary>
        /// The conversion step shared by meshes and textures: the destination gets the source's
        /// bytes, and the outcome is logged. A missing source is an error unless it is to be ignored.
        /// </summary>
        private static bool Convert(IELLogger* apLogger, SystemType aeSystem, bool abIgnoreMissing, string asSource, string asDestination, int aLoggerID)
        {
            if (!File.Exists(asSource))
            {
                Log(apLogger, aLoggerID, abIgnoreMissing ? InfoType.Skip : InfoType.Error, "Source file not found: " + asSource);
                return false;
            }
            try
            {
                File.Copy(asSource, asDestination, true);
            }
            catch (Exception Ex) when (Ex is IOException || Ex is UnauthorizedAccessException)
            {
                Common.RaiseErrorInfo(aeSystem, InfoType.Error, Ex.Message);
                return false;
            }
            Log(apLogger, aLoggerID, InfoType.Success, "Converted to " + asDestination);
            return true;
        }

        // Mesh converter: option bits at offset 0, its optimisation options from offset 4.

        internal static ELMeshConverter* ConstructMeshConverter(ELMeshConverter* apConverter)
        {
            Zero(apConverter, 4);
            ConstructOptimizeOptions((ELOptimizeOptions*)((byte*)apConverter + 4));
            return apConverter;
        }

        internal static void SetConverterLogger(ELMeshConverter* apConverter, IELLogger* apLogger)
        {
            lock (MeshLoggers) MeshLoggers[(IntPtr)apConverter] = (IntPtr)apLogger;
        }

        internal static void SetConverterDefaults(ELMeshConverter* apConverter)
        {
            *(uint*)apConverter = 1u << (int)ELMeshConverter.ConversionOption.coOptimizeMesh;
            SetOptimizeDefaults((ELOptimizeOptions*)((byte*)apConverter + 4));
        }

        internal static bool GetConversionOption(ELMeshConverter* apConverter, ELMeshConverter.ConversionOption aeOption)
        {
            return GetBit((uint*)apConverter, (int)aeOption);
        }

        internal static void SetConversionOption(ELMeshConverter* apConverter, ELMeshConverter.ConversionOption aeOption, bool abValue)
        {
            SetBit((uint*)apConverter, (int)aeOption, abValue);
        }

        internal static bool ConvertMesh(ELMeshConverter* apConverter, string asSource, string asDestination, int aLoggerID)
        {
            IntPtr Logger;
            lock (MeshLoggers) MeshLoggers.TryGetValue((IntPtr)apConverter, out Logger);
            return Convert((IELLogger*)Logger, SystemType.Mesh, GetConversionOption(apConverter, ELMeshConverter.ConversionOption.coIgnoreMissing), asSource, asDestination, aLoggerID);
        }

        // Texture converter: one global converter.

        internal static void InitializeConverter() { SetDefaults(); }
        internal static void SetLogger(IELLogger* apLogger) { pTextureLogger = apLogger; }

        internal static void SetDefaults()
        {
            uiTextureOptions = 1u << (int)ELTextureConverter.ConversionOption.GenerateMipMaps;
            eForcedFormat = ELTextureConverter.ForcedTextureFormat.NONE;
            uiQuarteringThreshold = 0;
            uiBC7QuarteringThreshold = 0;
        }

        internal static bool GetOption(ELTextureConverter.ConversionOption aeOption)
        {
            fixed (uint* pOptions = &uiTextureOptions) return GetBit(pOptions, (int)aeOption);
        }

        internal static void SetOption(ELTextureConverter.ConversionOption aeOption, bool abValue)
        {
            fixed (uint* pOptions = &uiTextureOptions) SetBit(pOptions, (int)aeOption, abValue);
        }

        internal static ELTextureConverter.ForcedTextureFormat GetForcedFormat() { return eForcedFormat; }
        internal static void SetForcedFormat(ELTextureConverter.ForcedTextureFormat aeFormat) { eForcedFormat = aeFormat; }
        internal static uint GetQuarteringThreshold() { return uiQuarteringThreshold; }
        internal static void SetQuarteringThreshold(uint auiValue) { uiQuarteringThreshold = auiValue; }
        internal static uint GetBC7QuarteringThreshold() { return uiBC7QuarteringThreshold; }
        internal static void SetBC7QuarteringThreshold(uint auiValue) { uiBC7QuarteringThreshold = auiValue; }

        internal static sbyte* GetForcedFormatName(ELTextureConverter.ForcedTextureFormat aeFormat)
        {
            lock (FormatNames)
            {
                if (!FormatNames.ContainsKey(aeFormat))
                    FormatNames[aeFormat] = Marshal.StringToHGlobalAnsi(aeFormat.ToString());
                return (sbyte*)FormatNames[aeFormat];
            }
        }

        internal static string ToManagedString(sbyte* apText) { return new string(apText); }

        internal static bool ConvertTexture(int aiTextureType, string asSource, string asDestinationDir, int aLoggerID)
        {
            // The destination name always ends in .dds, but Convert below only copies the source's
            // bytes, so a source in another format lands under a .dds name with its original
            // contents; the real converter writes DirectX texture data there.
            string sDestination = Path.Combine(asDestinationDir, Path.GetFileNameWithoutExtension(asSource) + ".dds");
            return Convert(pTextureLogger, SystemType.Texture, GetOption(ELTextureConverter.ConversionOption.IgnoreMissing), asSource, sDestination, aLoggerID);
        }

        // Optimisation options.

        internal static ELOptimizeOptions* ConstructOptimizeOptions(ELOptimizeOptions* apOptions)
        {
            Zero(apOptions, OptimizeSizeC);
            SetOptimizeDefaults(apOptions);
            return apOptions;
        }

        internal static void DestructOptimizeOptions(ELOptimizeOptions* apOptions) { }

        internal static void SetOptimizeDefaults(ELOptimizeOptions* apOptions)
        {
            ClearOptimizeOptions(apOptions);
            *(uint*)apOptions = (1u << (int)ELOptimizeOptions.OptimizeOption.coRemoveDuplicateProperties)
                | (1u << (int)ELOptimizeOptions.OptimizeOption.coRemoveChildlessNodes);
            *(int*)((byte*)apOptions + 16) = 4;
        }

        internal static void ClearOptimizeOptions(ELOptimizeOptions* apOptions)
        {
            Zero(apOptions, 20);
        }

        internal static void CopyOptimizeOptions(ELOptimizeOptions* apTarget, ELOptimizeOptions* apSource)
        {
            Buffer.MemoryCopy(apSource, apTarget, OptimizeSizeC, OptimizeSizeC);
        }

        internal static bool GetOptimizeOption(ELOptimizeOptions* apOptions, ELOptimizeOptions.OptimizeOption aeOption)
        {
            return GetBit((uint*)apOptions, (int)aeOption);
        }

        internal static void SetOptimizeOption(ELOptimizeOptions* apOptions, ELOptimizeOptions.OptimizeOption aeOption, bool abValue)
        {
            SetBit((uint*)apOptions, (int)aeOption, abValue);
        }

        private static bool GetBit(uint* apBits, int aiBit) { return (*apBits & (1u << aiBit)) != 0; }

        private static void SetBit(uint* apBits, int aiBit, bool abValue)
        {
            *apBits = abValue ? *apBits | (1u << aiBit) : *apBits & ~(1u << aiBit);
        }
    }
}
