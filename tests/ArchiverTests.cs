/*
 * xUnit tests for an archiver's command line. Most tests build CommandLineArgs and run
 * CommandLineArchiver in the same process, while one test starts the built Archive2.dll as a child
 * process to check its console output and exit code. Each test instance gets its own temporary
 * working folder, which Dispose removes. MakeSource fills a folder with the same three files each
 * time, and the round-trip and filter tests compare the results against that layout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Archive2;
using Xunit;

public class ArchiverTests : IDisposable
{
	// Relative, because a first argument starting with '/' is taken for a flag.
	private readonly string sWork = Path.GetRelativePath(Environment.CurrentDirectory, Directory.CreateTempSubdirectory("archive2").FullName);

	/// <summary>
	/// Removes the working folder recursively, with any archives and extracted output inside it.
	/// </summary>
	public void Dispose() => Directory.Delete(sWork, true);

	private string MakeSource(string asRelativeFolder)
	{
		string sFolder = Path.Combine(sWork, asRelativeFolder);
		Directory.CreateDirectory(Path.Combine(sFolder, "sub"));
		File.WriteAllText(Path.Combine(sFolder, "a.txt"), "first file");
		// Each byte is i*7 truncated to a byte, so the pattern repeats every 256 bytes; for
		// example, i = 37 gives 259, which is stored as 3.
		File.WriteAllBytes(Path.Combine(sFolder, "sub", "b.bin"), Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray());
		// This .tmp file is the one the "*.tmp" exclude pattern in the filter test is meant to
		// drop.
		File.WriteAllText(Path.Combine(sFolder, "sub", "c.tmp"), "scratch");
		return sFolder;
	}

	/// <summary>
	/// Argument errors throw from the CommandLineArgs constructor before Run starts; errors that
	/// occur during the run come back as a RunResult instead.
	/// </summary>
	private static CommandLineArchiver.RunResult Run(params string[] asArgs) => new CommandLineArchiver(new CommandLineArgs(asArgs)).Run();

	[Fact]
	public void CreateThenExtractGivesBackIdenticalFiles()
	{
		string sSource = MakeSource("Root");
		string sArchive = Path.Combine(sWork, "out.ba2");
		string sOut = Path.Combine(sWork, "extracted");

		Assert.Equal(CommandLineArchiver.RunResult.OK, Run(sSource, "-c=" + sArchive, "-q"));
		Assert.Equal(CommandLineArchiver.RunResult.OK, Run(sArchive, "-e=" + sOut, "-q"));

		foreach (string sFile in new[] { "a.txt", "sub/b.bin", "sub/c.tmp" })
			Assert.Equal(File.ReadAllBytes(Path.Combine(sSource, sFile)), File.ReadAllBytes(Path.Combine(sOut, "Root", sFile)));
	}

	[Fact]
	public void FiltersLeaveOutWhatTheyMatchAndDataFoldersRootTheNames()
	{
		// The source is nested below a Data folder, and the expected name "meshes/sub/b.bin" shows
		// that names start right after Data.
		string sSource = MakeSource("Game/Data/meshes");
		string sArchive = Path.Combine(sWork, "filtered.ba2");
		string sExcludeFile = Path.Combine(sWork, "exclude.txt");
		File.WriteAllText(sExcludeFile, "*.tmp\n");
		string sOut = Path.Combine(sWork, "extracted");

		Assert.Equal(CommandLineArchiver.RunResult.OK, Run(sSource, "-c=" + sArchive, "-excludeFile=" + sExcludeFile, "-q"));
		// c.tmp was already left out when the archive was created, and this include filter also
		// drops a.txt, so only b.bin is extracted.
		Assert.Equal(CommandLineArchiver.RunResult.OK, Run(sArchive, "-e=" + sOut, "-includeFilters=\\.bin$", "-q"));

		Assert.Equal(new[] { "meshes/sub/b.bin" }, Directory.EnumerateFiles(sOut, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(sOut, f)));
		// "." matches every name, so nothing is left to archive and the result is NoFiles instead
		// of OK.
		Assert.Equal(CommandLineArchiver.RunResult.NoFiles, Run(sSource, "-c=" + sArchive, "-excludeFilters=.", "-q"));
		// A blank line in the exclude file excludes nothing.
		File.WriteAllText(sExcludeFile, "*.tmp\n\n");
		Assert.Equal(CommandLineArchiver.RunResult.OK, Run(sSource, "-c=" + sArchive, "-excludeFile=" + sExcludeFile, "-q"));
	}

	[Fact]
	public void ArgumentErrorsAreReported()
	{
		// Each case fails during parsing: an unknown flag, a value given to -quiet, a format not
		// in the list, a negative count, and an exclude file that does not exist.
		Assert.Throws<InvalidCommandLineArgumentException>(() => new CommandLineArgs(new[] { "-bogus" }));
		Assert.Throws<InvalidCommandLineArgumentException>(() => new CommandLineArgs(new[] { "-quiet=1" }));
		Assert.Throws<InvalidCommandLineArgumentException>(() => new CommandLineArgs(new[] { "-format=Jpeg" }));
		Assert.Throws<InvalidCommandLineArgumentException>(() => new CommandLineArgs(new[] { "-count=-1" }));
		Assert.Throws<InvalidCommandLineArgumentException>(() => new CommandLineArgs(new[] { "-excludeFile=" + Path.Combine(sWork, "missing.txt") }));
		// A missing archive does not throw; Run reports it as Failed.
		Assert.Equal(CommandLineArchiver.RunResult.Failed, Run(Path.Combine(sWork, "missing.ba2"), "-e=" + sWork, "-q"));
	}

	[Fact]
	public void ConsoleProgramPrintsFlagsAndRejectsUnknownOnes()
	{
		(int iExit, string sOut, string sErr) Start(string asArgs)
		{
			var Info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Archive2.dll") + " " + asArgs) { RedirectStandardOutput = true, RedirectStandardError = true };
			using var Child = Process.Start(Info);
			// Both streams are read to their end before the exit code is read.
			string sOut = Child.StandardOutput.ReadToEnd(), sErr = Child.StandardError.ReadToEnd();
			Child.WaitForExit();
			return (Child.ExitCode, sOut, sErr);
		}

		var Help = Start("-?");
		Assert.Equal(0, Help.iExit);
		// The help lists each flag with its short alias after "|" and the type of its value.
		Assert.Contains("-sourceFile|s=<string>", Help.sOut);
		Assert.Contains("-format|f=<General|GR2_PC|DDS|DDS_PC|XBoxDDS", Help.sOut);

		var Bad = Start("-bogus");
		Assert.NotEqual(0, Bad.iExit);
		// The leading dash is dropped from the flag name in the error text on stderr.
		Assert.Contains("Unknown command line argument: bogus", Bad.sErr);
	}
}
