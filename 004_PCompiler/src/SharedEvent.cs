/*
 * A named auto-reset event shared by the compiler and its assembler process. On Windows it is a
 * kernel event; where .NET has no named events, it is a flag file in the temp folder: Set
 * creates the file, and WaitOne waits for it and deletes it, which resets the event.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace PCompiler
{
	class SharedEvent : IDisposable
	{
		private readonly EventWaitHandle Handle;
		private readonly string FlagPath;

		public SharedEvent(string aName)
		{
			if (OperatingSystem.IsWindows())
			{
				Handle = new EventWaitHandle(false, EventResetMode.AutoReset, aName);
			}
			else
			{
				FlagPath = TempFilePath(aName);
			}
		}

		/// <summary>The file that stands for a named object where named kernel objects don't exist.</summary>
		public static string TempFilePath(string aName)
		{
			return Path.Combine(Path.GetTempPath(), aName);
		}

		public bool Set()
		{
			if (Handle != null)
			{
				return Handle.Set();
			}
			File.WriteAllBytes(FlagPath, Array.Empty<byte>());
			return true;
		}

		public bool WaitOne(TimeSpan aTimeout)
		{
			if (Handle != null)
			{
				return Handle.WaitOne(aTimeout);
			}
			Stopwatch Watch = Stopwatch.StartNew();
			while (!File.Exists(FlagPath))
			{
				if (Watch.Elapsed >= aTimeout)
				{
					return false;
				}
				Thread.Sleep(1);
			}
			File.Delete(FlagPath);
			return true;
		}

		/// <summary>Closes the event; a flag file that no wait took is deleted.</summary>
		public void Dispose()
		{
			Handle?.Dispose();
			if (FlagPath != null)
			{
				File.Delete(FlagPath);
			}
		}
	}
}
