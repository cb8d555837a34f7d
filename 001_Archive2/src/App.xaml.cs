/*
 * Common is initialized before argument parsing and released in the exit handler; in between, the
 * parsed flags choose a help exit, optional chunk folder deletion, a console run that ends with
 * its own exit code, or console detach for the window.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;

using Archive2Interop;

namespace Archive2 
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application
  {
    [DllImport("Kernel32.dll", SetLastError = true)]
    private static extern int FreeConsole();

    public CommandLineArgs ProcessedCommandLineArgs = null;

    #region Event handlers

    private void AppStartup(object aSender, StartupEventArgs aArgs)
    {
      Common.Initialize();

      try
      {
        this.ProcessedCommandLineArgs = new CommandLineArgs(aArgs.Args);

        if (ProcessedCommandLineArgs.Help)
        {
          Shutdown(0);
        }
        else
        {
          if (ProcessedCommandLineArgs.Cleanup)
          {
            string lChunkTempDir = Common.GetChunkTempFolder();
            // The existence check avoids an exception when there is nothing to clean; Delete(true)
            // then removes the folder and everything in it.
            if (!String.IsNullOrEmpty(lChunkTempDir) && Directory.Exists(lChunkTempDir))
            {
              DirectoryInfo lInfo = new DirectoryInfo(lChunkTempDir);
              lInfo.Delete(true);
            }
          }
          if (ProcessedCommandLineArgs.ConsoleMode)
          {
            CommandLineArchiver lArchiver = new CommandLineArchiver(ProcessedCommandLineArgs);
            CommandLineArchiver.RunResult lResult = lArchiver.Run();
            // Any result other than OK maps to 1, leaving -1 for the argument errors and
            // console-mode exceptions below.
            Shutdown(lResult == CommandLineArchiver.RunResult.OK ? 0 : 1);
          }
          else
          {
            // Window mode detaches the process from any console it was started with.
            FreeConsole();
          }
        }
      }
      catch (InvalidCommandLineArgumentException e)
      {
        Console.Error.WriteLine(e.Message);
        Shutdown(-1);
      }
      catch (Exception e)
      {
        if (ProcessedCommandLineArgs == null || ProcessedCommandLineArgs.ConsoleMode)
        {
          Console.Error.WriteLine(e);
          Shutdown(-1);
        }
        else
        {
          // Rethrowing keeps the stack trace and lets the error leave the startup handler in
          // window mode.
          throw;
        }
      }
    }

    private void AppExit(object aSender, ExitEventArgs aArgs)
    {
      Common.Shutdown();
    }

    #endregion
  }
}
