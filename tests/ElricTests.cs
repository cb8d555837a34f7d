/*
 * End-to-end tests of the Elric converter. Elric.exe runs under mono as a child process, with
 * settings passed as "-Section.Property=value" arguments, and converts a temporary src folder into
 * dst. The constructor writes five small files, one of them in a subfolder, and Converted lists
 * what came out so the tests can compare it with fixed lists. Two tests also work in process: one
 * opens the written log in ViewLogDialog, and one checks that disposed converters can be
 * collected.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Seltano.Tools.Elric.Classes.Logging;
using Seltano.Tools.Elric.Forms;
using Seltano.Tools.ElricInterop;
using Xunit;

public class ElricTests : IDisposable
{
	/// <summary>
	/// The "N" format gives 32 hex digits with no dashes, so each test instance gets its own
	/// folder.
	/// </summary>
	private readonly string sWork = Path.Combine(Path.GetTempPath(), "elric" + Guid.NewGuid().ToString("N"));

	public ElricTests()
	{
		Directory.CreateDirectory(Path.Combine(sWork, "src", "sub"));
		foreach (string sFile in new[] { "a.nif", "wall.tga", "rock_n.dds", "readme.txt", "sub/b.nif" })
			File.WriteAllText(Path.Combine(sWork, "src", sFile), "data of " + sFile);
	}

	public void Dispose() => Directory.Delete(sWork, true);

	private static Process Start(params string[] asArgs)
	{
		// Every argument is put in quotes so that paths containing spaces stay as one argument.
		var Info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Elric.exe") + "\" " + string.Join(" ", asArgs.Select(a => "\"" + a + "\"")))
		{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
		// Asks mono to map path case and separator differences the way Windows would.
		Info.EnvironmentVariables["MONO_IOMAP"] = "all";
		return Process.Start(Info);
	}

	/// <summary>
	/// Fixes the source, the output folder, automatic start and close, and subfolder handling. Then
	/// it appends any extra settings and returns what the run wrote to stderr.
	/// </summary>
	private string Convert(params string[] asSettings) => Run(new[] { "-ElricOptions.ConvertTarget=" + Path.Combine(sWork, "src"), "-ElricOptions.OutputDirectory=" + Path.Combine(sWork, "dst"),
		"-ElricOptions.AutoStartConversion=True", "-ElricOptions.CloseWhenFinished=True", "-ElricOptions.DoSubdirectories=True" }.Concat(asSettings).ToArray());

	private static string Run(params string[] asArgs)
	{
		using (Process Elric = Start(asArgs))
		{
			// Both streams are drained asynchronously, so a full pipe cannot stall the child while
			// the test waits; the stdout text is not used.
			var Errors = Elric.StandardError.ReadToEndAsync();
			Elric.StandardOutput.ReadToEndAsync();
			// The test waits at most 60 seconds. A process still running after that is killed, and
			// the assertion then fails.
			bool bExited = Elric.WaitForExit(60000);
			if (!bExited)
				Elric.Kill();
			Assert.True(bExited);
			Assert.Equal(0, Elric.ExitCode);
			return Errors.Result;
		}
	}

	/// <summary>
	/// The extra 5 characters skip the separator, "dst" and the next separator, so
	/// ".../dst/sub/b.nif" becomes "sub/b.nif".
	/// </summary>
	private string[] Converted() => Directory.EnumerateFiles(Path.Combine(sWork, "dst"), "*", SearchOption.AllDirectories)
		.Select(f => f.Substring(sWork.Length + 5).Replace('\\', '/')).OrderBy(f => f).ToArray();

	[Fact]
	public void ConvertsTheFolderLogsEachFileAndReportsBadSettings()
	{
		string sLog = Path.Combine(sWork, "run.elf");
		// One setting names an unknown property and one has a value that is not a boolean. Both
		// are reported on stderr, but the conversion still runs and exits with 0.
		string sErrors = Convert("-ElricOptions.SaveLog=True", "-ElricOptions.LogFile=" + sLog, "-MeshConverter.Bogus=1", "-MeshConverter.OptOptions.RemoveExtraNormals=maybe");

		Assert.Equal(new[] { "a.nif", "readme.txt", "rock_n.dds", "sub/b.nif", "wall.dds" }, Converted());
		// wall.tga only changes its extension to .dds; its bytes are kept, as the content check
		// shows.
		Assert.Equal("data of wall.tga", File.ReadAllText(Path.Combine(sWork, "dst", "wall.dds")));
		Assert.Contains("Bad setting -MeshConverter.Bogus=1", sErrors);
		Assert.Contains("Bad setting -MeshConverter.OptOptions.RemoveExtraNormals=maybe", sErrors);

		using (var Dialog = new ViewLogDialog(sLog, LogDocument.Load(sLog)))
		{
			Dialog.Show();
			TreeControl Tree = Descendants(Dialog).OfType<TreeControl>().Single();
			// The reloaded log shows one tree node for each of the five source files.
			Assert.Equal(5, Tree.Nodes.Count());
			Assert.Contains(Tree.Nodes, node => node.Text.EndsWith("wall.tga"));
		}
	}

	[Fact]
	public void FilterScriptLeavesOutTheFilesItRejects()
	{
		string sScript = Path.Combine(sWork, "filter.cs");
		// The script text returns Skip for meshes, so a.nif and sub/b.nif are missing from dst.
		File.WriteAllText(sScript, "return aeType == FileConverter.ConvertType.Mesh ? FilterScript.Result.Skip : FilterScript.Result.Process;");
		Convert("-ElricOptions.UseFilterScript=True", "-ElricOptions.FilterScript=" + sScript);

		Assert.Equal(new[] { "readme.txt", "rock_n.dds", "wall.dds" }, Converted());
	}

	[Fact]
	public void SavesTheNamedConfigFileOnCloseAndStartsFromItAgain()
	{
		string sConfig = Path.Combine(sWork, "elric.xml");
		// A bare path given as the first argument names the config file, which is written when the
		// program closes.
		Convert(sConfig, "-MeshConverter.IgnoreMissing=True");
		Directory.Delete(Path.Combine(sWork, "dst"), true);
		// A section it does not know is passed over.
		File.WriteAllText(sConfig, File.ReadAllText(sConfig).Replace("</ElricOptionsFile>", "<Notes /></ElricOptionsFile>"));

		// This run gets only the config file, so all the conversion settings must come from it.
		Run(sConfig);
		Assert.Equal(new[] { "a.nif", "readme.txt", "rock_n.dds", "sub/b.nif", "wall.dds" }, Converted());
		Assert.Contains("<IgnoreMissing>true</IgnoreMissing>", File.ReadAllText(sConfig));
	}

	[Fact]
	public void WithoutArgumentsItListsTheSettings()
	{
		using (Process Elric = Start())
		{
			string sLine, sAll = "";
			// Reading stops at the AutoStartConversion line; the process is then killed rather
			// than waited for.
			while ((sLine = Elric.StandardOutput.ReadLine()) != null && !sLine.Contains("<AutoStartConversion>"))
				sAll += sLine + "\n";
			Elric.Kill();
			Assert.Contains("<MeshConverter> Properties:", sAll);
			Assert.Contains("      <RemoveExtraNormals> = Boolean", sAll);
			Assert.Contains("<TextureConverter> Properties:", sAll);
			Assert.Contains("<ElricOptions> Properties:", sAll);
		}
	}

	[Fact]
	public void DisposedConvertersLetGoOfThemselves()
	{
		WeakReference[] Converters = DisposedConverters();
		// The second collection reclaims objects that became unreachable only once their
		// finalizers had run.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();
		Assert.All(Converters, Converter => Assert.False(Converter.IsAlive));
	}

	// The native loggers hold each converter until they are released.
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static WeakReference[] DisposedConverters()
	{
		var Mesh = new MeshConverter();
		var Texture = new TextureConverter();
		Mesh.Dispose();
		Texture.Dispose();
		return new[] { new WeakReference(Mesh), new WeakReference(Texture) };
	}

	/// <summary>
	/// Walks the control tree depth-first, yielding each child before its descendants.
	/// </summary>
	private static System.Collections.Generic.IEnumerable<Control> Descendants(Control aControl) =>
		aControl.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
}
