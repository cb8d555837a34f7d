using System;
using System.IO;
using System.Text;
using System.Reflection;

// C#
using Microsoft.CSharp;
using System.CodeDom.Compiler;
// interop
using Seltano.Tools.ElricInterop;

namespace Seltano.Tools.Elric.Classes
{
   /// <summary>
   /// This class loads, compiles and runs a .cs file that is its argument. The file's contents become
   /// the body of a static function FilterFile inside a class FilterFileContainer - taking a filename and returning
   /// a FilterScript.Result and ref'ing the texture type (the ref value being to allow the user script to change the texture type).
   /// </summary>
   public class FilterScript
   {
      /// <summary>
      /// The name of the method inside TYPE_NAME that we ask the .NET framework
      /// to compile and call. Must match the definition in the help file.
      /// </summary>
      private const string METHOD_NAME = "FilterFile";
      /// <summary>
      /// The compiled type is looked up by namespace plus this name, so it must match the name
      /// written into the wrapper source.
      /// </summary>
      private const string TYPE_NAME = "FilterFileContainer";

      private string _sScriptFile;
      private string _sTempFile;
      private Assembly _FilterAssembly;
      private Type _FilterType;
      private MethodInfo _FilterMethod;
      private CompilerResults _Results;

      /// <summary>
      /// Return values from the FilterFile method
      /// </summary>
      public enum Result
      {
         /// <summary>
         /// The numeric values matter to user scripts that return a cast integer.
         /// </summary>
         Process = 0x0,       // process the file
         SkipAndCopy = 0x01,  // do not process the file
         Skip = 0x02,         // do not process nor copy the file
      }

      /// <summary>
      /// Return the filename of our script file.
      /// </summary>
      public string ScriptFile
      {
         get { return _sScriptFile; }
      }

      /// <summary>
      /// Gets the compile errors generated from this FilterScript.
      /// </summary>
      public CompilerErrorCollection Errors
      {
         get { return this._Results.Errors; }
      }

      /// <summary>
      /// Gets whether our script has any errors or not.
      /// </summary>
      public bool HasErrors
      {
         get { return this._Results.Errors.HasErrors; }
      }

      /// <summary>
      /// Create our script...
      /// </summary>
      /// <param name="asScriptFile">The .cs filter file to use.</param>
      /// <param name="asExecutablePath">The current executable path</param>
      public FilterScript(string asScriptFile, string asExecutablePath)
      {
         CreateFromFile(asScriptFile, asExecutablePath);
      }

      /// <summary>
      /// Delete the temporary file
      /// </summary>
      ~FilterScript()
      {
         // Runs on the finalizer thread, so the temporary file lingers until collection;
         // Path.GetTempFileName created it empty.
         File.Delete(_sTempFile);
      }

      /// <summary>
      /// Run the filter method.
      /// </summary>
      /// <param name="asFilename">The name of the file to filter.</param>
      /// <param name="aeType">the type of conversion we're working on (mesh/texture)</param>
      /// <param name="aeTextureType">the current texture file type.</param>
      /// <param name="aLoggerID">The logger ID associated with the source file.</param>
      /// <returns></returns>
      public Result RunFilter(string asFilename, FileConverter.ConvertType aeType, ref TextureConverter.TextureType aeTextureType, MeshConverter aMeshConverter, TextureConverter aTexConverter, int aLoggerID)
      {
         // Reflection copies ref arguments back into the array, so index 2 holds the script's
         // texture type after Invoke.
         object[] args = { asFilename, aeType, aeTextureType, aMeshConverter, aTexConverter, aLoggerID };
         // Throws if compilation failed, because _FilterMethod is then null; check HasErrors
         // before using the filter.
         Result result = (Result)_FilterMethod.Invoke(null, args);
         aeTextureType = (TextureConverter.TextureType)args[2];
         return result;
      }

      /// <summary>
      /// Processes the file representing the filter file.
      /// </summary>
      public void CreateFromFile(string asScriptFile, string asExecutablePath)
      {
         _sScriptFile = asScriptFile;
         // construct a string variable containing the .cs data, to which we will
         // add a few extra lines to be compiled along with the users .cs data
         _sTempFile = Path.GetTempFileName();
         StringBuilder sourceBuilder = new StringBuilder();
         sourceBuilder.Append("using System;\n");
         sourceBuilder.Append("using System.IO;\n");
         sourceBuilder.Append("using Seltano.Tools.ElricInterop;\n");
         sourceBuilder.Append("using Seltano.Tools.Elric.Classes;\n");
         // files are now always evaluated in the Seltano.Tools.Elric namespace
         String namespaceName = "Seltano.Tools.Elric." + Path.GetFileNameWithoutExtension(_sTempFile);

         // The user file is pasted in as the method body, so the braces opened here are closed
         // after it is appended.
         sourceBuilder.AppendFormat("namespace {0}\n{{\n", namespaceName);
         sourceBuilder.AppendFormat("public class {0}\n{{\n", TYPE_NAME);
         sourceBuilder.AppendFormat("public static FilterScript.Result " +
            "{0} (string asFile, FileConverter.ConvertType aeType, ref TextureConverter.TextureType aeTextureType, MeshConverter aMeshConverter, TextureConverter aTextureConverter, " +
            "int aLoggerID) {{", METHOD_NAME);

         using (System.IO.TextReader tr = new System.IO.StreamReader(asScriptFile))
         {
            // arguments to the above method are:
            // - filename
            // - FileConverter.ConvertType
            // - current texture type (ref to allow it to set this value too)
            // now copy all the lines from the current script file to our string
            sourceBuilder.Append(tr.ReadToEnd());
         }

         // add the closing brackets
         sourceBuilder.Append("}\n}\n}"); // method, class, namespace

         // now tell the framework to compile & run our string.
         CompilerParameters cp = new CompilerParameters();
         cp.GenerateExecutable = false;
         cp.GenerateInMemory = true;
         // Compiled in memory, but the temp path is still given as the output name; the finalizer
         // deletes that file.
         cp.OutputAssembly = _sTempFile;
         // calculate path to add script references
         string execPath = Path.GetDirectoryName(asExecutablePath);
         // Scripts can use only these two app assemblies, loaded from beside the executable.
         cp.ReferencedAssemblies.Add(execPath + "\\ElricInterop.dll");
         cp.ReferencedAssemblies.Add(execPath + "\\ElricUtilities.dll");


         _Results = new CSharpCodeProvider().CompileAssemblyFromSource(cp, sourceBuilder.ToString());
         if (!_Results.Errors.HasErrors)
         {
            // don't bother with this object if we have errors
            _FilterAssembly = _Results.CompiledAssembly;
            // Any namespace or class written by the script itself would nest inside the wrapper
            // and not be this type.
            _FilterType = _FilterAssembly.GetType(string.Format("{0}.{1}", namespaceName, TYPE_NAME));
            _FilterMethod = _FilterType.GetMethod(METHOD_NAME);
         }
      }

   } // class
} // namespace
