/*
 * Turns command-line arguments into typed archiver settings and prints version and usage text.
 * Each setting is a private field tagged with a CommandLineFlag attribute; a one-time reflection
 * pass maps every alias to its field, then each "-flag=value" or "/flag=value" argument is split,
 * matched to its field, converted according to the field's type and written into it. A leading
 * argument without a dash or slash is taken as a comma-separated list of inputs. After all
 * arguments are read, an optional exclude file adds wildcard patterns to the exclusion filters.
 * Any parse failure prints usage and rethrows to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using Archive2Interop;

namespace Archive2 {
    /// <summary>
    /// Settings are filled once, in the constructor; the fields are written through reflection and
    /// only read through the properties afterwards.
    /// </summary>
    public class CommandLineArgs {
        /// <summary>
        /// Comma-split first argument; stays null when there are no arguments or the first one is a
        /// flag.
        /// </summary>
        private readonly string[] sInputsA;

        /// <summary>
        /// Each attribute gives the aliases matched case-insensitively on the command line and the
        /// description printed by PrintUsage.
        /// </summary>
        [CommandLineFlag(new string[] { "sourceFile", "s" }, @"Sets the source file to find contents to archive")]
        private readonly string sSourceFile = "";

        [CommandLineFlag(new string[] { "excludeFile" }, @"Sets the file that lists files not to archive")]
        private readonly string sExcludeFile = "";

        [CommandLineFlag(new string[] { "create", "c" }, @"Tells archiver to create an archive with the specified name")]
        private readonly string sCreateArchive = "";

        [CommandLineFlag(new string[] { "extract", "e" }, @"Tells the archiver to extract an archive to the specified folder")]
        private readonly string sExtractFolder = "";

        [CommandLineFlag(new string[] { "root", "r" }, @"Tells the archiver what path to use for the archive root (instead of
    looking for a data folder)")]
        private readonly string sArchiveRoot = "";

        /// <summary>
        /// Set by enum member name, e.g. "-f=General"; the name must match exactly because
        /// HandleArgument looks it up with GetField.
        /// </summary>
        [CommandLineFlag(new string[] { "format", "f" }, @"Sets the archive format (default - General)")]
        private readonly FileFormat eFormat = FileFormat.General;

        [CommandLineFlag(new string[] { "compression" }, @"Sets the file compression settings (default - Default)")]
        private readonly CompressionType fileCompression = CompressionType.Default;

        // archive settings
        [CommandLineFlag(new string[] { "count" }, @"Sets the archive count to make (default - 0)")]
        private readonly uint uiArchiveCount = 0;

        [CommandLineFlag(new string[] { "maxSizeMB", "sMB" }, @"Sets the maximum archive size in megabytes (default - 0)")]
        private readonly uint uiMaxArchiveSizeMB = 0;

        // texture settings
        [CommandLineFlag(new string[] { "maxChunkCount", "mch" }, @"Sets the maximum number of chunks to use in a file (default - 4)")]
        private readonly uint uiMaxChunkCount = 4;

        [CommandLineFlag(new string[] { "singleMipChunkX", "mipX" }, @"Sets the X component of the minimum size a mip should be to have its own
    chunk (default - 512)")]
        private readonly uint uiSingleMipChunkX = 512;

        [CommandLineFlag(new string[] { "singleMipChunkY", "mipY" }, @"Sets the Y component of the minimum size a mip should be to have its own
    chunk (default - 512)")]
        private readonly uint uiSingleMipChunkY = 512;

        // general settings
        [CommandLineFlag(new string[] { "nostrings" }, @"Does not write a string table to the archive")]
        private readonly bool bNoStrings = false;

        [CommandLineFlag(new string[] { "quiet", "q" }, @"Does not report progress or success (only failures)")]
        private readonly bool bQuiet = false;

        [CommandLineFlag(new string[] { "tempFiles" }, @"Tells the archiver to use temporary files instead of loading chunks
    into memory. Slower, but reduces memory usage")]
        private readonly bool bTempFiles = false;

        [CommandLineFlag(new string[] { "cleanup" }, @"Cleans up chunk temp folder on launch (do not use when multiple copies are
    running)")]
        private readonly bool bCleanup = false;

        /// <summary>
        /// A later -includeFilters replaces this list rather than adding to it; each
        /// comma-separated piece becomes a case-sensitive Regex.
        /// </summary>
        [CommandLineFlag(new string[] { "includeFilters" }, "A list of regular expressions for file inclusion.")]
        private readonly List<Regex> rIncludeFiltersA = new List<Regex>();

        /// <summary>
        /// Filled from -excludeFilters first, then extended with patterns built from ExcludeFile in
        /// the constructor.
        /// </summary>
        [CommandLineFlag(new string[] { "excludeFilters" }, "A list of regular expressions for file exclusion.")]
        private readonly List<Regex> rExcludeFiltersA = new List<Regex>();

        [CommandLineFlag(new string[] { "?" }, @"Prints usage information.")]
        private readonly bool bHelp = false;

        // helper args
        private static Dictionary<string, FieldInfo> CommandLineFields = null;
        /// <summary>
        /// Lookup tables shared by all instances: the one above maps each lowercase alias to its
        /// field, this one maps each attribute to its field so usage can print aliases and value
        /// syntax together.
        /// </summary>
        private static Dictionary<CommandLineFlag, FieldInfo> CommandLineFlagInfo = null;

        /// <summary>
        /// Parses in a fixed order: build lookup tables, split inputs, apply flags, then read the
        /// exclude file, so exclude-file patterns are appended no matter where -excludeFile
        /// appeared among the flags.
        /// </summary>
        public CommandLineArgs(string[] aArgsA) {
            BuildCommandLineStructures();

            try {
                if (aArgsA.Length > 0) {
                    string firstValue = aArgsA[0];

                    // see if we have a dash or slash, meaning we don't have an inputs A
                    bool bNoInputs = false;
                    // A first argument starting with '-' or '/' means no input list was given, so
                    // flag parsing starts at index 0 instead of 1.
                    if (firstValue[0] == '-' || firstValue[0] == '/') {
                        // we have an argument
                        bNoInputs = true;
                    }
                    else {
                        sInputsA = firstValue.Split(',');
                    }

                    if (bNoInputs || aArgsA.Length > 1) {
                        // there was a first value and it is a command line value
                        for (int i = bNoInputs ? 0 : 1; i < aArgsA.Length; ++i) {
                            string sValue;
                            string sArg;

                            // The first out parameter receives the flag name and the second its
                            // value; both are passed on to HandleArgument in that order.
                            ParseArgument(aArgsA[i], out sValue, out sArg);
                            HandleArgument(sValue, sArg);
                        }
                    }
                }

                
                // postprocess the exclude file
                if (!string.IsNullOrEmpty(ExcludeFile)) {
                    // Runs after every flag is applied, so ExcludeFile already holds its final
                    // value here.
                    if (!File.Exists(ExcludeFile)) {
                        throw new InvalidCommandLineArgumentException("Invalid ExcludeFile: " + ExcludeFile);
                    }

                    using (StreamReader reader = new StreamReader(ExcludeFile)) {
                        string line;
                        while ((line = reader.ReadLine()) != null) {
                            if (string.IsNullOrWhiteSpace(line)) {
                                continue;
                            }

                            // Regex.Escape will escape * to stars, then we'll change them to .*
                            string pattern = Regex.Escape(line).Replace(@"\*", ".*");
                            // Each line becomes an unanchored, case-insensitive pattern:
                            // "textures\*.dds" is escaped to "textures\\\*\.dds", then "\*"
                            // becomes ".*", giving "textures\\.*\.dds", which matches any path
                            // containing that text.
                            ExcludeFilters.Add(new Regex(pattern, RegexOptions.IgnoreCase));
                        }
                    }
                }
            }
            catch (Exception) {
                // ConsoleMode is checked against whatever was parsed before the failure, so the
                // version line may or may not appear here.
                if (!bQuiet && ConsoleMode) {
                    PrintVersion();
                }

                PrintUsage();

                throw;
            }

            // The version banner is printed for console runs unless -quiet was given.
            if (!bQuiet && ConsoleMode) {
                PrintVersion();
            }
            
            // -? only prints usage; it does not stop construction or clear other settings.
            if (bHelp) {
                PrintUsage();
            }
        }

        /// <summary>
        /// True only when there is a source (inputs or -sourceFile) and an operation (-create or
        /// -extract); e.g. "a,b -c=out.ba2" gives true, while "-c=out.ba2" alone gives false.
        /// </summary>
        public bool ConsoleMode {
            get {
                return ((sInputsA != null && sInputsA.Length > 0 || !string.IsNullOrEmpty(sSourceFile)) &&
                    (!string.IsNullOrEmpty(CreateArchive) || !string.IsNullOrEmpty(ExtractFolder)));
            }
        }

        public string SourceFile {
            get { return sSourceFile; }
        }

        public string ExcludeFile {
            get { return sExcludeFile; }
        }

        public string CreateArchive {
            get { return sCreateArchive; }
        }

        public string ExtractFolder {
            get { return sExtractFolder; }
        }

        public string ArchiveRoot {
            get { return sArchiveRoot; }
        }

        public FileFormat Format {
            get { return eFormat; }
        }

        public CompressionType FileCompressionType {
            get { return fileCompression; }
        }

        public uint ArchiveCount {
            get { return uiArchiveCount; }
        }

        public uint MaxArchiveSizeMB {
            get { return uiMaxArchiveSizeMB; }
        }

        public uint MaxChunkCount {
            get { return uiMaxChunkCount; }
        }

        public uint SingleMipChunkX {
            get { return uiSingleMipChunkX; }
        }

        public uint SingleMipChunkY {
            get { return uiSingleMipChunkY; }
        }

        public bool NoStrings {
            get { return bNoStrings; }
        }

        /// <summary>
        /// May be null; callers must check before use.
        /// </summary>
        public string[] Inputs {
            get {
                return sInputsA;
            }
        }

        public bool Quiet {
            get { return bQuiet; }
        }

        public bool TempFiles {
            get { return bTempFiles; }
        }

        public bool Cleanup {
            get { return bCleanup; }
        }

        public List<Regex> IncludeFilters {
            get { return rIncludeFiltersA; }
        }

        public List<Regex> ExcludeFilters {
            get { return rExcludeFiltersA; }
        }

        public bool Help {
            get { return bHelp; }
        }

        /// <summary>
        /// Reports the version of the running assembly.
        /// </summary>
        private void PrintVersion() {
            Console.Write("BA2 Archiver Version {0} for Fallout 4\n" +
                          "Copyright (C) CalneTro Media. All rights reserved.\n",
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
        }

        /// <summary>
        /// Relies on BuildCommandLineStructures having filled CommandLineFlagInfo, which the
        /// constructor does before anything can reach here.
        /// </summary>
        private void PrintUsage() {
            Console.Write("Usage:\n");
            Console.Write("Archive2 <archive, files/folders> [<arguments>]\n");
            Console.Write("\n");
            Console.Write("  archive        Specifies the archive to open (for extracting/opening an\n");
            Console.Write("                 archive).\n");
            Console.Write("  files/folders  Specifies the files and folders to open (for making an\n");
            Console.Write("                 archive, comma-delimited).\n");
            Console.Write("  arguments      Zero or more of the following:\n");

            // One entry per attributed field, with its aliases joined by '|', e.g.
            // "-sourceFile|s".
            foreach (CommandLineFlag commandLineFlag in CommandLineFlagInfo.Keys) {
                Console.Write("   -");
                bool bFirst = true;
                foreach (string arg in commandLineFlag.sFlags) {
                    if (bFirst) {
                        Console.Write("{0}", arg);
                        bFirst = false;
                    }
                    else {
                        Console.Write("|{0}", arg);
                    }
                }

                // The value syntax shown follows the same type cases that HandleArgument accepts;
                // enum fields list every member name.
                Type type = CommandLineFlagInfo[commandLineFlag].FieldType;
                if (type == typeof(string)) {
                    Console.Write("=<string> - quotes required if spaces are involved");
                }
                else if (type == typeof(uint)) {
                    Console.Write("=<unsigned int>");
                }
                else if (type.IsEnum) {
                    string[] enumValues = Enum.GetNames(type);
                    Console.Write(string.Format("=<{0}>", string.Join("|", enumValues)));
                }
                else if (type == typeof(bool)) {
                    // nothing to print
                }
                else {
                    Console.Write("=??");
                }

                Console.Write("\n    {0}\n", commandLineFlag.sDescription);
            }
        }

        /// <summary>
        /// Converts the raw text by the target field's type and stores it; an alias not found in
        /// CommandLineFields, or text that cannot be converted, throws
        /// InvalidCommandLineArgumentException.
        /// </summary>
        private void HandleArgument(string asFlag, string asValue) {
            FieldInfo field;
            if (CommandLineFields.TryGetValue(asFlag, out field)) {
                Type type = field.FieldType;
                // Booleans are switches: "-q" sets true, while "-q=1" is rejected, and there is no
                // way to set one false.
                if (type == typeof(bool)) {
                    if (asValue != "") {
                        throw new InvalidCommandLineArgumentException(string.Format("{0} does not accept a value", asFlag));
                    }

                    field.SetValue(this, true);
                }
                else if (type.IsEnum) {
                    // The enum member is read as a public static field of the enum type; unknown
                    // names throw.
                    FieldInfo valueField = type.GetField(asValue);
                    if (valueField != null) {
                        field.SetValue(this, valueField.GetValue(type));
                    }
                    else {
                        throw new InvalidCommandLineArgumentException(string.Format("{0} is not a valid value for {1}", asValue, asFlag));
                    }
                }
                else if (type == typeof(string)) {
                    field.SetValue(this, asValue);
                }
                else if (type == typeof(uint)) {
                    uint uiValue = 0;
                    // TryParse rejects negatives, non-digits and anything above 4294967295, so
                    // "-count=-1" throws.
                    if (uint.TryParse(asValue, out uiValue)) {
                        field.SetValue(this, uiValue);
                    }
                    else {
                        throw new InvalidCommandLineArgumentException(string.Format("{0} is not a valid value for {1}", asValue, asFlag));
                    }
                }
                else if (type == typeof(List<string>)) {
                    field.SetValue(this, asValue.Split(','));
                }
                else if (type == typeof(List<Regex>)) {
                    // "-excludeFilters=\.tmp$,^temp" yields two patterns; the new list replaces
                    // any previous one.
                    field.SetValue(this, asValue.Split(',').Select(x => new Regex(x)).ToList());
                }
                else {
                    throw new InvalidCommandLineArgumentException(string.Format("Internal Error: Cannot handle command line argument type {0} for flag {1}",
                        field.GetType().ToString(), asFlag));
                }
            }
            else {
                throw new InvalidCommandLineArgumentException(string.Format("Unknown command line argument: {0}", asFlag));
            }
        }

        /// <summary>
        /// Splits "-flag=value" into a lowercase flag without its prefix and a value kept in its
        /// original case; a bare "-flag" yields an empty value.
        /// </summary>
        private static void ParseArgument(string asArg, out string asFlag, out string asValue) {
            asFlag = asValue = "";

            // More than one '=' is rejected, so a value can never contain '='.
            string[] aArgValue = asArg.Split('=');
            if (aArgValue.Length < 1 || aArgValue.Length > 2) {
                throw new InvalidCommandLineArgumentException(string.Format("Improperly formed command line argument: {0}", asArg));
            }
            else {
                // Lowercasing the flag matches the lowercase keys built in
                // BuildCommandLineStructures, making "-maxSizeMB" and "-maxsizemb" equivalent.
                asFlag = aArgValue[0].ToLowerInvariant();
                asValue = "";

                if (aArgValue.Length == 2) {
                    asValue = aArgValue[1];
                }

                if (asFlag[0] != '-' && asFlag[0] != '/') {
                    throw new InvalidCommandLineArgumentException(string.Format("Improperly formed command line argument: {0}", asArg));
                }

                // Strips only the single leading '-' or '/', so "-sMB=200" yields flag "smb" and
                // value "200".
                asFlag = asFlag.Substring(1);
            }
        }

        /// <summary>
        /// Builds the shared tables once; later instances reuse them because CommandLineFields is
        /// no longer null.
        /// </summary>
        private static void BuildCommandLineStructures() {
            if (CommandLineFields == null) {
                // Private instance fields are included because every setting is declared private.
                FieldInfo[] members = typeof(CommandLineArgs).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                CommandLineFields = new Dictionary<string, FieldInfo>();
                CommandLineFlagInfo = new Dictionary<CommandLineFlag, FieldInfo>();

                foreach (FieldInfo field in members) {
                    object[] attributes = field.GetCustomAttributes(false);

                    foreach (var attribute in attributes) {
                        CommandLineFlag flag = (CommandLineFlag)attribute;

                        if (flag != null) {
                            foreach (string option in flag.sFlags) {
                                // Dictionary.Add throws if two attributes declare the same alias,
                                // in any letter case.
                                CommandLineFields.Add(option.ToLowerInvariant(), field);
                            }

                            CommandLineFlagInfo.Add(flag, field);
                        }
                    }
                }
            }
        }
    }
}
