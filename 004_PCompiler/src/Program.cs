/*
 * The compiler's start: PCompiler <script.psc>... [-i=<import folder>[;...]] [-o=<output folder>]
 * [-f=<flags file>] [-a=<assembler>] [-optimize] [-release] [-final] [-debug] [-keepasm] [-noasm].
 * Prints the compiler's messages and exits with 1 when a script had errors, 2 on bad arguments.
 */
using System;
using System.Collections.Generic;

namespace PCompiler
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Compiler compiler = new Compiler();
            List<string> files = new List<string>();
            foreach (string sArg in args)
            {
                // Splitting into at most two parts keeps any later '=' in the value, so "-o=a=b"
                // gives option "-o" and value "a=b". A bare flag such as "-optimize" gives one
                // part, so sValue is null.
                string[] parts = sArg.Split(new[] { '=' }, 2);
                string sValue = parts.Length > 1 ? parts[1] : null;
                // Option names match in any case, while their values keep their case.
                switch (parts[0].ToLowerInvariant())
                {
                    // Empty entries are dropped, so "-i=a;;b" adds "a" and "b". Repeated -i
                    // options add to the list rather than replace it.
                    case "-i": compiler.ImportFolders.AddRange(sValue.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)); break;
                    case "-o": compiler.OutputFolder = sValue; break;
                    case "-f": compiler.FlagsFile = sValue; break;
                    case "-a": compiler.AssemblerPath = sValue; break;
                    case "-optimize": compiler.Optimize = true; break;
                    case "-release": compiler.Release = true; break;
                    case "-final": compiler.Final = true; break;
                    case "-debug": compiler.Debug = true; break;
                    case "-keepasm": compiler.KeepAsm = true; break;
                    case "-noasm": compiler.NoAsm = true; break;
                    default:
                        // Any argument that does not start with "-" is a script, so options may
                        // come before, between or after scripts.
                        if (sArg.StartsWith("-"))
                        {
                            Console.Error.WriteLine("unknown option " + sArg);
                            return 2;
                        }
                        files.Add(sArg);
                        break;
                }
            }
            if (files.Count == 0)
            {
                Console.Error.WriteLine("usage: PCompiler <script.psc>... [-i=<import folders>] [-o=<output folder>] [-f=<flags file>] [-a=<assembler>] [-optimize] [-release] [-final] [-debug] [-keepasm] [-noasm]");
                return 2;
            }
            // The handlers are attached before Compile so that every message it raises is printed.
            compiler.CompilerNotifyHandler += (sender, e) => Console.WriteLine(e.sMessage);
            compiler.CompilerErrorHandler += (sender, e) => Console.Error.WriteLine(e.sMessage);
            // All scripts are compiled in one call.
            return compiler.Compile(files) ? 0 : 1;
        }
    }
}
