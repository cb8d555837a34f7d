/*
 * Tests of a Papyrus script compiler. MakeCompiler points each Compiler at the scripts folder
 * beside the test binaries, at a fresh temporary output folder, at a flags file and at an
 * assembler. Errors raised through CompilerErrorHandler are collected in pErrors. Tests match
 * those errors by their ending, because each message begins with the script's path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PCompiler;
using Xunit;

public class CompilerTests : IDisposable
{
	private static readonly string sScripts = Path.Combine(AppContext.BaseDirectory, "scripts");
	private readonly string sOut = Directory.CreateTempSubdirectory("pcompiler").FullName;
	private readonly List<string> pErrors = new List<string>();

	public void Dispose() => Directory.Delete(sOut, true);

	private Compiler MakeCompiler()
	{
		Compiler compiler = new Compiler { OutputFolder = sOut, FlagsFile = Path.Combine(sScripts, "flags.txt"), AssemblerPath = Path.Combine(AppContext.BaseDirectory, "PapyrusAssembler") };
		// The lock keeps the list consistent if errors are raised from more than one thread.
		compiler.CompilerErrorHandler += (sender, e) => { lock (pErrors) pErrors.Add(e.sMessage); };
		return compiler;
	}

	[Fact]
	public void SampleCompilesAndGoesThroughTheAssembler()
	{
		Compiler compiler = MakeCompiler();
		// KeepAsm keeps the .pas assembly text on disk, which the assertions below read.
		compiler.KeepAsm = true;

		Assert.True(compiler.Compile(new[] { Path.Combine(sScripts, "Sample.psc") }), string.Join("\n", pErrors));
		string sAssembly = File.ReadAllText(Path.Combine(sOut, "sample.pas"));
		Assert.Contains(".object Sample ScriptObject", sAssembly);
		Assert.Contains(".function Sum", sAssembly);
		Assert.Contains("array_getelement", sAssembly);
		Assert.Contains("array_findstruct points", sAssembly);
		// A value assigned through a setter is stored in the setter's temp before the setter runs.
		Assert.Matches(@"assign (\S+) \S+ ; line 24\s+struct_set p X \1 ", sAssembly);
		Assert.Equal(sAssembly, File.ReadAllText(Path.Combine(sOut, "sample.pex")));
	}

	[Fact]
	public void TypeErrorIsReportedWithItsLine()
	{
		Compiler compiler = MakeCompiler();
		// NoAsm skips the assembler step; a failed compile must also leave no .pas file behind.
		compiler.NoAsm = true;

		Assert.False(compiler.Compile(new[] { Path.Combine(sScripts, "Bad.psc") }));
		Assert.Contains(pErrors, s => s.EndsWith("Bad.psc(4,7): type mismatch while assigning to a int (cast missing or types unrelated)"));
		Assert.False(File.Exists(Path.Combine(sOut, "bad.pas")));

		// An operand that only the other one casts to still has to be a number.
		string sMixed = Path.Combine(sOut, "Mixed.psc");
		File.WriteAllText(sMixed, "Scriptname Mixed\n\nFunction F()\n  string s = 1 - \"text\"\n  bool b = 2 * true\nEndFunction\n");
		// Mixed.psc is written to the output folder, so the scripts folder is added to the places
		// the compiler searches.
		compiler.ImportFolders.Add(sScripts);
		Assert.False(compiler.Compile(new[] { sMixed }));
		Assert.Contains(pErrors, s => s.EndsWith("Mixed.psc(4,16): cannot subtract a int from a string (cast missing or types unrelated)"));
		Assert.Contains(pErrors, s => s.EndsWith("Mixed.psc(5,14): cannot multiply a int with a bool (cast missing or types unrelated)"));
	}

	[Fact]
	public void NamespacedScriptCompiledByPathGoesThroughTheAssemblerOnlyFromItsFolders()
	{
		Assert.True(MakeCompiler().Compile(new[] { Path.Combine(sScripts, "Quests", "Helper.psc") }), string.Join("\n", pErrors));
		// The namespaced script Quests:Helper extends Sample, and its output goes into a
		// lowercased "quests" subfolder.
		Assert.Contains(".object Quests:Helper Sample", File.ReadAllText(Path.Combine(sOut, "quests", "helper.pex")));

		string sMisplaced = Path.Combine(sOut, "Helper.psc");
		File.Copy(Path.Combine(sScripts, "Quests", "Helper.psc"), sMisplaced);
		// The same source outside a Quests folder is rejected, because the script name must match
		// the folder path of its file.
		Assert.False(MakeCompiler().Compile(new[] { sMisplaced }));
		Assert.Contains(pErrors, s => s.EndsWith("Helper.psc(1,1): script quests:helper cannot be in the file Helper.psc"));
	}

	[Fact]
	public void MissingAssemblerFailsTheScript()
	{
		Compiler compiler = MakeCompiler();
		// A path with nothing at it makes the assembly step fail, which is reported as an error
		// for that script.
		compiler.AssemblerPath = Path.Combine(sOut, "none");

		Assert.False(compiler.Compile(new[] { Path.Combine(sScripts, "Sample.psc") }));
		Assert.Contains(pErrors, s => s.StartsWith("Assembly of sample failed"));
	}
}
