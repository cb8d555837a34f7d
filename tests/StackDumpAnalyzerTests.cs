/*
 * Tests of the Papyrus stack dump log reader, checked against data/stackdump.log and small files
 * derived from it: dumps, stacks, frames, per-object views, grouping, hiding and parse errors.
 */
using System.IO;
using System.Linq;
using PapyrusStackDumpAnalyzer;
using Xunit;

public class StackDumpAnalyzerTests
{
	[Fact]
	public void ReadsDumpsStacksFramesAndObjectUsers()
	{
		var log = new LogFile("data/stackdump.log");
		log.Read();

		Assert.Equal(2, log.Dumps.Count);
		// Reading selects the first dump.
		Assert.Same(log.Dumps[0], log.SelectedDump);
		LogDump first = log.Dumps[0];
		Assert.Equal("0 - Stack count: 2", first.DisplayString);
		Assert.Equal(new[] { 7, 12 }, first.StacksView.Cast<StackDump>().Select(s => s.ID));

		StackDump stack = first.Stacks[0];
		Assert.Equal(2, stack.PageCount);
		Assert.Equal("Running", stack.State);
		Assert.Equal("Freezing", stack.FreezeState);
		Assert.Equal("OnActivate()", stack.RootFunctionName.Split('.').Last());
		FrameDump top = stack.Frames[0];
		Assert.Equal("MyScript", top.ScriptName);
		Assert.Equal("Chest", top.FormName);
		Assert.Equal(30, top.LineNumber);
		Assert.Equal(5, top.InstructionPointer);
		Assert.Equal(2, top.InstructionIndex);
		Assert.Equal(new[] { "::temp0", "count" }, top.Variables.Select(v => v.Name));
		Assert.Equal("3", top.Variables[1].Value);
		Assert.True(stack.RootFrame.IsRequestedCall);
		Assert.True(first.Stacks[1].HasCallback);

		// Chest appears in both stacks, Door in one, so Chest leads the owner list.
		var owners = first.ObjectsView.Cast<object>().Select(o => (string)o.GetType().GetProperty("Name").GetValue(o)).ToList();
		Assert.Equal(new[] { "Chest", "Door" }, owners);
		Assert.True(log.Dumps[1].Stacks.Single().HasUnbindObject);
	}

	[Fact]
	public void GroupingPutsTheLargestGroupFirstAndHidingDropsRequestedCalls()
	{
		var log = new LogFile("data/stackdump.log");
		log.Read();
		LogDump dump = log.Dumps[0];

		// Grouping by root script places stack 12 ahead of 7, and ungrouping brings back the order
		// by ID.
		dump.GroupDumps("RootScriptName");
		Assert.Equal(new[] { 12, 7 }, dump.StacksView.Cast<StackDump>().Select(s => s.ID));
		dump.UngroupDumps();
		Assert.Equal(new[] { 7, 12 }, dump.StacksView.Cast<StackDump>().Select(s => s.ID));

		dump.HideRequestedCalls(true);
		object chest = dump.ObjectsView.Cast<object>().First();
		var stacks = (System.ComponentModel.ICollectionView)chest.GetType().GetProperty("StacksView").GetValue(chest);
		// With requested calls hidden, the Chest object's stack view lists only stack 7.
		Assert.Equal(new[] { 7 }, stacks.Cast<StackDump>().Select(s => s.ID));
	}

	[Fact]
	public void LineInAFunctionNameAndABarePrefixLineAreRead()
	{
		string path = Path.GetTempFileName();
		// Renaming Helper() to LineUp() puts "Line" inside a function name. The appended line
		// carries only the bracketed prefix. Neither change may alter the line number that is
		// read.
		File.WriteAllLines(path, File.ReadAllLines("data/stackdump.log").Select(l => l.Replace("Helper()", "LineUp()")).Append("[12/24/2026 - 08:00:06AM]"));
		var log = new LogFile(path);
		var changed = new System.Collections.Generic.List<string>();
		log.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
		log.Read();

		Assert.Equal(30, log.Dumps[0].Stacks[0].Frames[0].LineNumber);
		// Read raises PropertyChanged for SelectedDump.
		Assert.Contains("SelectedDump", changed);
		File.Delete(path);
	}

	[Fact]
	public void MalformedDumpGivesParseErrorWithItsLine()
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, File.ReadAllLines("data/stackdump.log").Take(4).Concat(new[] { "[x] 	Page count 2" }));
		var ex = Assert.Throws<LogParseException>(() => new LogFile(path).Read());
		Assert.True(ex.HasLineInformation);
		Assert.Equal(5, ex.LineNumber);
		File.Delete(path);
	}
}
