/*
 * Stand-in for the engine assembly Archive2Interop that 001_Archive2 drives: the maker's native
 * archive format and its library can't be had, so this small .NET library does the same jobs on
 * a plain format of its own (see Archive.cs). This file holds the engine's start-up, shut-down and
 * temp-folder calls and its settings enums.
 */
using System;
using System.IO;

namespace Archive2Interop
{
    public enum FileFormat
    {
        General,
        DDS,
        XBoxDDS,
        GNF,
        DDS_PS4,
        GR2_PC = General,
        DDS_PC = DDS,
        GNF_PS4 = GNF
    }

    public enum CompressionType
    {
        Default,
        None,
        XBox
    }

    public enum FileChunkStorageType
    {
        System,
        TempFiles
    }

    public static class Common
    {
        public static void Initialize()
        {
        }

        public static void Shutdown()
        {
        }

        /// <summary>
        /// Where archives built with FileChunkStorageType.TempFiles keep their chunks while saving.
        /// </summary>
        public static string GetChunkTempFolder()
        {
            return Path.Combine(Path.GetTempPath(), "Archive2Chunks");
        }
    }
}
