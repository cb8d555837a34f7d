/*
 * Console start of Archive2 for machines where its WPF window can't run: the same steps as
 * App.AppStartup for help, -cleanup and console mode, with the same exit codes.
 */
using System;
using System.IO;
using Archive2Interop;

namespace Archive2 {
    static class Program {
        static int Main(string[] aArgsA) {
            Common.Initialize();
            try {
                CommandLineArgs Args = new CommandLineArgs(aArgsA);
                if (Args.Help) {
                    return 0;
                }
                if (Args.Cleanup && Directory.Exists(Common.GetChunkTempFolder())) {
                    Directory.Delete(Common.GetChunkTempFolder(), true);
                }
                if (!Args.ConsoleMode) {
                    Console.Error.WriteLine("Nothing to do: give inputs and -create or -extract (the window runs on Windows only)");
                    return -1;
                }
                return new CommandLineArchiver(Args).Run() == CommandLineArchiver.RunResult.OK ? 0 : 1;
            }
            catch (InvalidCommandLineArgumentException e) {
                Console.Error.WriteLine(e.Message);
                return -1;
            }
            finally {
                Common.Shutdown();
            }
        }
    }
}
