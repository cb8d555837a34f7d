/*
 * The compiler: reads each script and the scripts it names (its parent, its imports and every
 * type it uses, looked up in its own folder and then the import folders), parses and type-checks
 * them, optimises and release-processes the tree and generates assembly text, which is written
 * as <name>.pas or handed to the assembler. Messages go out through the notify and error events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Antlr3.ST;
using Antlr3.ST.Language;

namespace PCompiler
{
    /// <summary>
    /// The compiler keeps per-file state in fields: the known types, the main file and folder, and
    /// the error count. One instance therefore compiles its files one after another.
    /// </summary>
    public class Compiler
    {
        public event CompilerNotifyEventHandler CompilerNotifyHandler;
        public event CompilerNotifyEventHandler CompilerErrorHandler;

        /// <summary>
        /// These folders are searched after the main folder, in list order, for both scripts and
        /// namespaces.
        /// </summary>
        public List<string> ImportFolders { get; } = new List<string>();
        public string OutputFolder { get; set; } = ".";
        public string FlagsFile { get; set; }
        /// <summary>
        /// The program started as a child process for each script that is assembled.
        /// </summary>
        public string AssemblerPath { get; set; } = "PapyrusAssembler";
        public bool Optimize { get; set; }
        public bool Release { get; set; }
        public bool Final { get; set; }
        public bool Debug { get; set; }
        public bool KeepAsm { get; set; }
        public bool NoAsm { get; set; }

        /// <summary>
        /// Keyed by full lowercase name. The table is rebuilt for each file with the five base
        /// types, so types loaded for one file are not carried into the next.
        /// </summary>
        private Dictionary<string, ScriptComplexType> pKnownTypes;
        private Dictionary<string, IPapyrusFlag> pFlags;
        private string sMainFile;
        private string sMainFolder;
        /// <summary>
        /// Holds errors of the current file only; Compile adds them into its total.
        /// </summary>
        private int iErrorCount;

        /// <summary>Compiles each file; true when none gave an error.</summary>
        public bool Compile(IEnumerable<string> aFiles)
        {
            iErrorCount = 0;
            // Errors in the flags file are counted before the loop. iTotalErrors starts from that
            // count, so a bad flags line makes Compile return false even when every script
            // compiles.
            pFlags = LoadFlags();
            StringTemplateGroup templates;
            // The templates are read once from the program's own folder, not the current folder,
            // and shared by all files.
            using (StreamReader reader = new StreamReader(Path.Combine(AppContext.BaseDirectory, "PapyrusAssembly.stg")))
            {
                templates = new StringTemplateGroup(reader, typeof(AngleBracketTemplateLexer));
            }
            int iTotalErrors = iErrorCount;
            foreach (string sFile in aFiles)
            {
                iErrorCount = 0;
                pKnownTypes = new[] { "int", "float", "bool", "string", "var" }.ToDictionary(sType => sType, sType => new ScriptComplexType(sType));
                sMainFile = sFile;
                // This is the first folder searched for scripts. LoadObject replaces it with the
                // root folder it derives from the main script's name.
                sMainFolder = Path.GetDirectoryName(Path.GetFullPath(sFile));
                Notify("Compiling \"" + sFile + "\"...");
                CompileFile(sFile, templates);
                Notify(iErrorCount == 0 ? "Compilation succeeded." : "No output generated for " + sFile + ", compilation failed.");
                iTotalErrors += iErrorCount;
            }
            return iTotalErrors == 0;
        }

        /// <summary>
        /// Compiles a script given by its file, or by its object name ("a:b:name", with or without
        /// ".psc"), which is looked up as imports are.
        /// </summary>
        private void CompileFile(string asFile, StringTemplateGroup apTemplates)
        {
            // For example, "a:b:name.psc" becomes "a:b:name". The extension check ignores case.
            string sName = asFile.EndsWith(".psc", StringComparison.OrdinalIgnoreCase) ? asFile.Substring(0, asFile.Length - 4) : asFile;
            // An existing path is parsed under the name the script declares, with a null name.
            // Anything else is taken as an object name, lowercased and found like an import.
            ScriptObjectType obj = File.Exists(asFile) ? LoadObject(null, asFile, null) : LoadObject(sName.ToLowerInvariant(), FindScript(sName), null);
            // Checking iErrorCount as well stops here when a script this one depends on failed,
            // even though this one parsed.
            if (obj == null || iErrorCount > 0)
            {
                return;
            }
            PapyrusTypeWalker walker = new PapyrusTypeWalker(new CommonTreeNodeStream(obj.pObjAST) { TokenStream = obj.pObjTokenStream });
            walker.pErrorHandler += (sender, e) => OnError(asFile, e);
            CommonTree tree = walker.script(obj, this, pKnownTypes).Tree;
            if (iErrorCount > 0)
            {
                return;
            }
            if (Optimize)
            {
                // Runs two passes with a new cleaner each time, SCAN and then CLEANUP, each
                // rewriting the tree.
                foreach (PapyrusVarCleaner.CleanupPass ePass in new[] { PapyrusVarCleaner.CleanupPass.SCAN, PapyrusVarCleaner.CleanupPass.CLEANUP })
                {
                    PapyrusVarCleaner cleaner = new PapyrusVarCleaner(new CommonTreeNodeStream(tree) { TokenStream = obj.pObjTokenStream });
                    cleaner.pErrorHandler += (sender, e) => OnError(asFile, e);
                    cleaner.SetUp(obj, ePass);
                    tree = (CommonTree)cleaner.Downup(tree);
                }
            }
            PapyrusReleaseProcessor release = new PapyrusReleaseProcessor(new CommonTreeNodeStream(tree) { TokenStream = obj.pObjTokenStream });
            release.pErrorHandler += (sender, e) => OnError(asFile, e);
            // Release processing always runs; the Release and Final flags are passed to it rather
            // than deciding whether it runs.
            release.SetUp(obj, pKnownTypes, Release, Final);
            tree = (CommonTree)release.Downup(tree);
            if (iErrorCount > 0)
            {
                return;
            }
            PapyrusGen gen = new PapyrusGen(new CommonTreeNodeStream(tree) { TokenStream = obj.pObjTokenStream }) { TemplateGroup = apTemplates, KnownUserFlags = pFlags };
            gen.pErrorHandler += (sender, e) => OnError(asFile, e);
            string sAssembly = gen.script(Path.GetFullPath(asFile), obj).Template.ToString();
            if (iErrorCount > 0)
            {
                return;
            }
            // With NoAsm the .pas file is written even without KeepAsm, since it is then the only
            // output.
            if (KeepAsm || NoAsm)
            {
                // For example, object "a:b:name" with OutputFolder "out" gives out/a/b/name.pas.
                // Missing folders are created first.
                string sAsmFile = Path.Combine(OutputFolder, obj.Name.Replace(':', Path.DirectorySeparatorChar) + ".pas");
                Directory.CreateDirectory(Path.GetDirectoryName(sAsmFile));
                File.WriteAllText(sAsmFile, sAssembly);
            }
            if (!NoAsm)
            {
                Assemble(obj.Name, sAssembly);
            }
        }

        private void Assemble(string asObjName, string asAssembly)
        {
            Notify("Assembling \"" + asObjName + "\"...");
            // The output folder is made absolute before it is handed to the child process.
            using (ChildAssemblerProcess assembler = new ChildAssemblerProcess(AssemblerPath, Guid.NewGuid().ToString("N"), Path.GetFullPath(OutputFolder), Debug))
            {
                // Assembler messages are passed on as notices. Its errors go through Error, so
                // they count against the current file.
                assembler.AssemblerNotifyHandler += (sender, e) => CompilerNotifyHandler?.Invoke(this, e);
                assembler.AssemblerErrorHandler += (sender, e) => Error(e.sMessage);
                try
                {
                    assembler.Start();
                    bool bOk = assembler.Assemble(asObjName, asAssembly);
                    // Both results must be good: for example, exit code 0 with a false result from
                    // Assemble still counts as failure.
                    if (assembler.WaitForExit() != 0 || !bOk)
                    {
                        Error("Assembly of " + asObjName + " failed.");
                    }
                    else
                    {
                        Notify("Assembly succeeded.");
                    }
                }
                catch (Exception e) when (e is AssemblerCommunicationException || e is System.ComponentModel.Win32Exception)
                {
                    Error("Assembly of " + asObjName + " failed: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Parses a script and the scripts it builds on, registering it and its structs as known
        /// types; null when it can't be found or read. A null name takes the script's own, which
        /// its file's folders must match; the folder holding those folders is then searched first.
        /// </summary>
        private ScriptObjectType LoadObject(string asName, string asFile, IToken apErrorToken)
        {
            // A known name returns at once, so each script is parsed at most once per file
            // compiled. A known struct or base type gives null through the as cast.
            if (asName != null && pKnownTypes.TryGetValue(asName, out ScriptComplexType known))
            {
                return known as ScriptObjectType;
            }
            if (asFile == null || !File.Exists(asFile))
            {
                // With a token, the error carries the position of the reference. Without one, it
                // is reported with no position.
                if (apErrorToken != null)
                {
                    OnError(asFile ?? asName, new InternalErrorEventArgs("unable to locate script " + asName, apErrorToken.Line, apErrorToken.CharPositionInLine));
                }
                else
                {
                    Error("unable to locate script " + asName);
                }
                return null;
            }
            PapyrusLexer lexer = new PapyrusLexer(new ANTLRStringStream(File.ReadAllText(asFile)));
            lexer.pErrorHandler += (sender, e) => OnError(asFile, e);
            CommonTokenStream tokens = new CommonTokenStream(lexer);
            PapyrusParser parser = new PapyrusParser(tokens) { KnownUserFlags = pFlags };
            parser.pErrorHandler += (sender, e) => OnError(asFile, e);
            parser.script();
            ScriptObjectType obj = parser.ParsedObject;
            if (obj == null)
            {
                return null;
            }
            // Only a top-level file, given with a null name, gets a root folder. For example,
            // script "a:b:name" in C:\src\a\b\name.psc gives C:\src.
            string sRootFolder = asName == null ? RootFolder(obj.Name, asFile) : null;
            // With a name, the declared name must equal it; without one, the file's path must
            // match the declared name. A mismatch is reported at the start of the file, but
            // loading goes on.
            if (asName == null ? sRootFolder == null : obj.Name != asName)
            {
                OnError(asFile, new InternalErrorEventArgs(string.Format("script {0} cannot be in the file {1}", obj.Name, Path.GetFileName(asFile)), 1, 0));
            }
            // A script loaded by name leaves the folder unchanged; only a top-level file that
            // matches its name moves it.
            sMainFolder = sRootFolder ?? sMainFolder;
            obj.pObjTokenStream = tokens;
            // The script is registered before its parent and imports load, so one that refers back
            // to it finds it known instead of loading it again.
            pKnownTypes[obj.Name] = obj;
            foreach (KeyValuePair<string, ScriptStructType> structType in obj.Structs)
            {
                pKnownTypes[structType.Value.Name] = structType.Value;
            }

            IToken parentToken = parser.ParentObjName;
            if (parentToken != null && parentToken.Text != "")
            {
                string sParent = parentToken.Text.ToLowerInvariant();
                // Catches a cycle such as a extending b while b, already loaded, extends a. The
                // parent is then left unset.
                if (IsChildOrSelf(sParent, obj.Name))
                {
                    OnError(asFile, new InternalErrorEventArgs(string.Format("script {0} cannot extend {1}, which extends it", obj.Name, sParent), parentToken.Line, parentToken.CharPositionInLine));
                }
                else
                {
                    obj.pParentObj = LoadObject(sParent, FindScript(sParent), parentToken);
                }
            }

            obj.pImportedTypes = new Dictionary<string, ScriptObjectType>();
            obj.pImportedNamespaces = new HashSet<string>();
            foreach (KeyValuePair<string, IToken> import in parser.pImportedItems)
            {
                // A script file wins over a namespace folder of the same name. A namespace is
                // recorded only when no script file is found.
                string sFile = FindScript(import.Key);
                if (sFile != null)
                {
                    ScriptObjectType imported = LoadObject(import.Key, sFile, import.Value);
                    if (imported != null)
                    {
                        // Stored under the key GetRawObjectName gives for the import's name.
                        obj.pImportedTypes[ScriptObjectType.GetRawObjectName(import.Key)] = imported;
                    }
                }
                else if (FindFolder(import.Key) != null)
                {
                    obj.pImportedNamespaces.Add(import.Key);
                }
                else
                {
                    OnError(asFile, new InternalErrorEventArgs("unable to locate imported script or namespace " + import.Key, import.Value.Line, import.Value.CharPositionInLine));
                }
            }
            // Types are resolved only after the parent and imports are loaded, so their structs
            // can be found. With no error token, unknown types are not reported here.
            obj.FixupTypes(sType => DisambiguateType(sType, null, obj));
            return obj;
        }

        private bool IsChildOrSelf(string asName, string asAncestor)
        {
            // Starts from asName's loaded script and follows its parents. If asName is not loaded,
            // only equality with asAncestor counts.
            for (ScriptObjectType current = pKnownTypes.TryGetValue(asName, out ScriptComplexType type) ? type as ScriptObjectType : null; current != null; current = current.pParentObj)
            {
                if (current.Name == asAncestor)
                {
                    return true;
                }
            }
            return asName == asAncestor;
        }

        /// <summary>The known type of a variable (an array's element type), loading its script on demand.</summary>
        internal ScriptComplexType GetKnownType(ScriptVariableType apType)
        {
            // Arrays resolve to their element type; for example, "Actor[]" looks up "actor".
            string sType = apType.ArrayElementType.ToLowerInvariant();
            if (pKnownTypes.TryGetValue(sType, out ScriptComplexType known))
            {
                return known;
            }
            // Only object types trigger a file search. An unknown base-type name gives null.
            string sFile = new ScriptVariableType(sType).IsObjectType ? FindScript(sType) : null;
            return sFile != null ? LoadObject(sType, sFile, null) : null;
        }

        /// <summary>
        /// The full lowercase name of a type as written in a script: a base type, a struct of the
        /// object or its parents, a script, a struct of a script ("script:struct"), or a type in an
        /// imported namespace, the object's own namespace or an imported script.
        /// </summary>
        internal string DisambiguateType(string asRawType, IToken apErrorToken, ScriptObjectType apObj)
        {
            string sType = asRawType.ToLowerInvariant();
            // For example, "foo[]" resolves "foo" and then appends "[]".
            if (sType.EndsWith("[]"))
            {
                return DisambiguateType(sType.Substring(0, sType.Length - 2), apErrorToken, apObj) + "[]";
            }
            // A name containing '#', or one that is not an object type, comes back lowercased but
            // otherwise unchanged.
            if (sType.Contains('#') || !new ScriptVariableType(sType).IsObjectType)
            {
                return sType;
            }
            // The first match wins, in this order: structs of the object and its parents, a known
            // or loadable script, "script:struct", the imported namespaces, the object's own
            // namespace, then structs of imported scripts.
            for (ScriptObjectType current = apObj; current != null; current = current.pParentObj)
            {
                if (current.TryGetStruct(sType, out ScriptStructType structType))
                {
                    return structType.Name;
                }
            }
            if (GetKnownType(sType) != null)
            {
                return sType;
            }
            // For example, "a:b:point" tries script "a:b" for struct "point". A name with no
            // colon, or one that starts with a colon, skips this step.
            int iColon = sType.LastIndexOf(':');
            if (iColon > 0 && GetKnownType(sType.Substring(0, iColon)) is ScriptObjectType owner && owner.TryGetStruct(sType.Substring(iColon + 1), out ScriptStructType ownerStruct))
            {
                return ownerStruct.Name;
            }
            List<string> candidates = (apObj?.pImportedNamespaces ?? new HashSet<string>()).Select(sNamespace => sNamespace + ":" + sType).ToList();
            if (apObj != null && ScriptObjectType.IsInAnyNamespace(apObj.Name))
            {
                // For example, object "a:b:name" with type "other" adds the candidate "a:b:other".
                candidates.Add(apObj.Name.Substring(0, apObj.Name.LastIndexOf(':') + 1) + sType);
            }
            foreach (string sCandidate in candidates)
            {
                if (GetKnownType(sCandidate) != null)
                {
                    return sCandidate;
                }
            }
            foreach (ScriptObjectType imported in apObj?.pImportedTypes.Values ?? Enumerable.Empty<ScriptObjectType>())
            {
                if (imported.TryGetStruct(sType, out ScriptStructType importedStruct))
                {
                    return importedStruct.Name;
                }
            }
            // An unresolved type is reported only when a token is given, and always against the
            // main file. The lowercased name is returned either way.
            if (apErrorToken != null)
            {
                OnError(sMainFile, new InternalErrorEventArgs("unknown type " + asRawType, apErrorToken.Line, apErrorToken.CharPositionInLine));
            }
            return sType;
        }

        /// <summary>
        /// The folder that holds a script's file under its name's parts as folders, names matched
        /// without case; null when the file's name and folders don't match the script's name.
        /// </summary>
        private static string RootFolder(string asName, string asFile)
        {
            // With the extension removed, each name part from the last is matched against the
            // path's last component, climbing one folder per part. For example, "a:b:name" in
            // C:\src\a\b\name.psc climbs three times and returns C:\src.
            string sPath = Path.ChangeExtension(Path.GetFullPath(asFile), null);
            foreach (string sPart in asName.Split(':').Reverse())
            {
                if (sPath == null || !string.Equals(Path.GetFileName(sPath), sPart, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                sPath = Path.GetDirectoryName(sPath);
            }
            return sPath;
        }

        /// <summary>The file of a script: its name's parts as folders, in the main folder, then each import folder.</summary>
        private string FindScript(string asName)
        {
            return FindInSearchFolders(asName, ".psc");
        }

        /// <summary>The folder of a namespace, or null; the folders are searched as for scripts.</summary>
        private string FindFolder(string asNamespace)
        {
            return FindInSearchFolders(asNamespace, "");
        }

        private string FindInSearchFolders(string asName, string asExtension)
        {
            // Select is lazy, so FirstOrDefault stops at the first folder that has the entry, and
            // later folders are not scanned.
            return new[] { sMainFolder }.Concat(ImportFolders).Select(sFolder => FindIgnoringCase(sFolder, asName.Split(':'), asExtension)).FirstOrDefault(sPath => sPath != null);
        }

        /// <summary>The path of folders and a last entry under a folder, names matched without case; null if absent.</summary>
        private static string FindIgnoringCase(string asFolder, string[] aParts, string asExtension)
        {
            string sPath = asFolder;
            // Only the last part gets the extension. A missing folder at any step gives null. When
            // names differ only by case, the first entry listed is taken.
            for (int i = 0; i < aParts.Length && sPath != null; i++)
            {
                string sWanted = aParts[i] + (i == aParts.Length - 1 ? asExtension : "");
                sPath = Directory.Exists(sPath) ? Directory.EnumerateFileSystemEntries(sPath).FirstOrDefault(sEntry => string.Equals(Path.GetFileName(sEntry), sWanted, StringComparison.OrdinalIgnoreCase)) : null;
            }
            return sPath;
        }

        /// <summary>
        /// Reads the user flags file: one flag a line, "name index" and the places it is allowed
        /// (object, property, variable, structvariable, function, group); '#' starts a comment.
        /// </summary>
        private Dictionary<string, IPapyrusFlag> LoadFlags()
        {
            Dictionary<string, IPapyrusFlag> flags = new Dictionary<string, IPapyrusFlag>();
            if (string.IsNullOrEmpty(FlagsFile))
            {
                return flags;
            }
            foreach (string sLine in File.ReadAllLines(FlagsFile))
            {
                // For example, "MyFlag 3 property function # note" gives the words myflag, 3,
                // property and function: flag index 3, allowed on properties and functions.
                // Lowercasing makes names and places ignore case.
                string[] words = sLine.Split('#')[0].ToLowerInvariant().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                // Lines with a lone word or a non-numeric index are errors, while blank and
                // comment-only lines are skipped. A repeated flag name replaces the earlier entry.
                if (words.Length >= 2 && int.TryParse(words[1], out int iIndex))
                {
                    flags[words[0]] = new SinglePapyrusFlag(iIndex, words.Contains("object"), words.Contains("property"), words.Contains("variable"), words.Contains("structvariable"), words.Contains("function"), words.Contains("group"));
                }
                else if (words.Length > 0)
                {
                    Error(FlagsFile + ": invalid flag line \"" + sLine + "\"");
                }
            }
            return flags;
        }

        private void OnError(string asFile, InternalErrorEventArgs e)
        {
            // The column is shown one-based by adding 1; the line number is shown as given.
            Error(string.Format("{0}({1},{2}): {3}", asFile, e.LineNumber, e.ColumnNumber + 1, e.ErrorText));
        }

        /// <summary>Counts an error against the current file and reports it.</summary>
        private void Error(string asMessage)
        {
            // The error is charged to the file being compiled, so it suppresses that file's
            // output.
            iErrorCount++;
            CompilerErrorHandler?.Invoke(this, new CompilerNotifyEventArgs(asMessage));
        }

        private void Notify(string asMessage)
        {
            CompilerNotifyHandler?.Invoke(this, new CompilerNotifyEventArgs(asMessage));
        }
    }
}
