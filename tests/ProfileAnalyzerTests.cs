/*
 * Tests of the Papyrus profile log reader. Load reads every log and rebuilds a ProfileData from
 * all of them; the tests then check its entries, calls and per-function times.
 */
using System.IO;
using System.Linq;
using PapyrusProfileAnalyzer;
using Xunit;

public class ProfileAnalyzerTests
{
	private static ProfileData Load(params string[] asPaths)
	{
		var logs = asPaths.Select(path => new ProfileLog(path)).ToList();
		// Each log must be read before RebuildEntriesList takes its entries.
		logs.ForEach(log => log.Read());
		var data = new ProfileData();
		data.RebuildEntriesList(logs);
		return data;
	}

	[Fact]
	public void ReadsCallsAndFunctionTimesFromALog()
	{
		var data = Load("data/profile.log");

		Assert.Equal(8, data.Entries.Count);
		Assert.Equal(3, data.Calls.Count);
		var helper = data.Functions.Single(f => f.FullFunctionName == "MyScript.Helper");
		var init = data.Functions.Single(f => f.FullFunctionName == "MyScript.OnInit");
		Assert.Equal(2, helper.TimesCalled);
		Assert.Equal(40f, helper.TotalTimeMS, 3);
		// The average is the total divided by the call count: 40 / 2 = 20 ms.
		Assert.Equal(20f, helper.AverageTimeMS, 3);
		Assert.Equal(13f, init.TotalTimeMS, 3);
		Assert.Equal(4f, init.TotalCallQueueTimeMS, 3);
		Assert.Equal(3f, init.TotalReturnQueueTimeMS, 3);
		Assert.Equal("OnInit", data.Calls.Single(c => c.ChildCalls.Count == 1).PushEntry.FunctionName);
	}

	[Fact]
	public void TrimPausesRemovesPausedTime()
	{
		var data = Load("data/profile.log");
		// Setting TrimPauses changes the totals without loading the log again, from 40 to 10 ms
		// for Helper.
		data.TrimPauses = true;

		Assert.Equal(10f, data.Functions.Single(f => f.FullFunctionName == "MyScript.Helper").TotalTimeMS, 3);
	}

	[Fact]
	public void CallsFollowingOnOneStackBeforeAnOpenPauseKeepTheirTimes()
	{
		string path = Path.GetTempFileName();
		// The two calls last 103000 - 100000 and 108000 - 105000, that is 3000 units each. The
		// total of 6000 units is read as 6 ms, and the pause at 120000, after both pops, takes
		// nothing off it.
		File.WriteAllLines(path, new[] { "100000^Push^1^0^[Obj]^.Script.Func", "103000^Pop^1^0^[Obj]^.Script.Func",
			"105000^Push^1^0^[Obj]^.Script.Func", "108000^Pop^1^0^[Obj]^.Script.Func", "120000^VM_Pause" });
		var data = Load(path);
		data.TrimPauses = true;

		Assert.Equal(2, data.Calls.Count);
		Assert.Equal(6f, data.Functions.Single().TotalTimeMS, 3);
		File.Delete(path);
	}

	[Fact]
	public void SameLogTwiceMergesIntoOneSetOfEntries()
	{
		// Loading the same log twice gives the same 8 entries as once, not 16.
		var data = Load("data/profile.log", "data/profile.log");

		Assert.Equal(8, data.Entries.Count);
		var pop = data.Entries.Last();
		Assert.Equal(ProfileEntry.EntryType.Push, data.GetEntryPair(pop).Type);
		Assert.Equal(data.Calls.Last(), data.GetCallForEntry(pop));
	}

	[Fact]
	public void MalformedLineGivesParseErrorWithItsLine()
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, new[] { "Log opened", "100^Push^1^0^[Obj]^.Script.Func", "100^Push^1^0^[Obj]^Script.Func" });
		var ex = Assert.Throws<LogParseException>(() => new ProfileLog(path).Read());
		Assert.Equal(3, ex.LineNumber);

		// "Jump" is not a known entry type.
		File.WriteAllLines(path, new[] { "100^Jump^1^0^[Obj]^.Script.Func" });
		Assert.Throws<LogParseException>(() => new ProfileLog(path).Read());
		File.Delete(path);
	}
}
