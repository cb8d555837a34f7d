/*
 * Drives a child assembler process through one named 4 KB shared-memory block and two named
 * auto-reset events: one is set here when a packet is ready, and the other is set by the child
 * after it replies. Every packet is written and read at offset 0 of the block, so each message
 * replaces the last one, and the two sides must take turns through the events. Start writes an
 * init packet, launches the child and checks its reply. Assemble then splits each script's UTF-8
 * bytes into packets and reads a reply after each one. WaitForExit sends an exit packet and waits
 * for the child to end, while its stdout and stderr lines are raised as notify and error events.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using System.Threading;

namespace PCompiler
{
	/// <summary>
	/// The expected call order is Start, any number of Assemble calls, WaitForExit, then Dispose;
	/// Assemble reads ChildProcess while waiting, so it needs a started child.
	/// </summary>
	class ChildAssemblerProcess : IDisposable
	{
		/// <summary>
		/// Raised once per non-empty stdout line from the process's asynchronous reader, so
		/// handlers run off the calling thread.
		/// </summary>
		public event CompilerNotifyEventHandler AssemblerNotifyHandler;
		/// <summary>
		/// Same as the notify event, but for stderr lines.
		/// </summary>
		public event CompilerNotifyEventHandler AssemblerErrorHandler;

		// Private objects
		private bool DisposedValue = false;
		private string AssemblerPath;
		private string AssemblerArguments;
		private Process ChildProcess;
		/// <summary>
		/// Set here when a packet is in shared memory for the child to read.
		/// </summary>
		private SharedEvent ChildDataEvent;
		/// <summary>
		/// Set by the child once it has read a packet and written its reply; this side waits on it.
		/// </summary>
		private SharedEvent ChildReceivedEvent;
		private MemoryMappedFile SharedMemory;

		/// <summary>
		/// Size of the shared block; it is also sent to the child in the init packet and bounds
		/// each data chunk.
		/// </summary>
		const uint MemorySizeC = 1024 * 4;
		const ushort ProtocolVersionC = 1;
		/// <summary>
		/// Per-wait timeout; only the init reply is strictly bounded by it, because data replies
		/// keep being awaited while the child is alive.
		/// </summary>
		private static readonly TimeSpan WaitDurationC = new TimeSpan(0, 0, 5);
		/// <summary>
		/// Packet tags built by MakeFourCC put the first letter in the low byte, so when a tag is
		/// written little-endian its four bytes read as the letters in order.
		/// </summary>
		private static readonly uint InitFourCC = MakeFourCC("PCIN");
		private static readonly uint ExitPacketFourCC = MakeFourCC("PCEX");
		private static readonly uint InitialDataPacketFourCC = MakeFourCC("PCID");
		private static readonly uint ExtraDataPacketFourCC = MakeFourCC("PCED");
		/// <summary>
		/// Tags the child writes back, compared against the first uint read from the block.
		/// </summary>
		private static readonly uint AssemblerInitResponseFourCC = MakeFourCC("PAIR");
		private static readonly uint AssemblerDataOKResponseFourCC = MakeFourCC("PAOK");
		private static readonly uint AssemblerDataBadResponseFourCC = MakeFourCC("PABA");
		private static readonly uint AssemblerAssemblyFinishedFourCC = MakeFourCC("PAAF");

		/// <summary>
		/// Creates the named shared memory and events up front so they exist before the child is
		/// spawned; MemoryMappedFile.CreateNew throws if a mapping with that name already exists,
		/// so each live instance needs a distinct global name base.
		/// </summary>
		public ChildAssemblerProcess(string aAssemblerPath, string aGlobalNameBase, string aRootFolder, bool aDebug)
		{
			AssemblerPath = aAssemblerPath;

			// Backslashes must be turned into forward slashes, or the assembler won't understand it properly (Even with quotation marks)
			string RootFolderFixed = aRootFolder.Replace('\\', '/').Replace("\"", "");

			// We've moved this code to here since it should ostensibly never change on our end (That is, it will only ever be build-info provided, or assembler provided)
			AssemblerArguments = "-C=\"" + aGlobalNameBase.Replace("\"", "") + "\" -R=\"" + RootFolderFixed + "\"";
			if (aDebug)
			{
				AssemblerArguments += " /V";
			}
			else
			{
				AssemblerArguments += " /Q";
			}

			// Object names are "PapyrusCompiler." plus the base plus a suffix; the -C argument
			// passes the same base to the child.
			// Where named mappings don't exist, the block is a temp file of the same name.
			string MemoryName = "PapyrusCompiler." + aGlobalNameBase + ".Data";
			SharedMemory = OperatingSystem.IsWindows() ? MemoryMappedFile.CreateNew(MemoryName, MemorySizeC) : MemoryMappedFile.CreateFromFile(
				new FileStream(SharedEvent.TempFilePath(MemoryName), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, 4096, FileOptions.DeleteOnClose),
				null, MemorySizeC, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, false);
			// Auto-reset and initially unset: each Set releases a single wait, and then the event
			// clears itself.
			ChildDataEvent = new SharedEvent("PapyrusCompiler." + aGlobalNameBase + ".DataEvent");
			ChildReceivedEvent = new SharedEvent("PapyrusCompiler." + aGlobalNameBase + ".ReceivedEvent");
		}

		// IDisposable
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Frees the child process, shared memory and events without sending an exit packet, so
		/// WaitForExit is what gives the child an orderly shutdown; repeat calls do nothing because
		/// of DisposedValue.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if (!DisposedValue)
			{
				if (aDisposing)
				{
					ChildProcess?.Dispose();
					SharedMemory.Dispose();
					ChildDataEvent.Dispose();
					ChildReceivedEvent.Dispose();
				}
				ChildProcess = null;
				SharedMemory = null;
				DisposedValue = true;
			}
		}

		/// <summary>
		/// Does nothing if a child is already running.
		/// </summary>
		public void Start()
		{
			if (ChildProcess == null)
			{
				try
				{
					// The init packet is written and the data event set before the child exists;
					// being auto-reset, the event stays set until the child's first wait consumes
					// it.
					WriteInitPacket();

					if (ChildDataEvent.Set())
					{
						// Spawn process
						ChildProcess = new Process();
						ChildProcess.StartInfo.FileName = AssemblerPath;
						ChildProcess.StartInfo.Arguments = AssemblerArguments;
						// Shell execute must be off for stream redirection to work.
						ChildProcess.StartInfo.UseShellExecute = false;
						ChildProcess.StartInfo.RedirectStandardOutput = true;
						ChildProcess.StartInfo.RedirectStandardError = true;
						// Null Data marks end of stream and empty lines carry nothing, so both are
						// dropped before raising the event.
						ChildProcess.OutputDataReceived += delegate (object process, DataReceivedEventArgs eventArgs)
						{
							if (!String.IsNullOrEmpty(eventArgs.Data))
							{
								OnAssemblerNotify(eventArgs.Data);
							}
						};
						ChildProcess.ErrorDataReceived += delegate (object process, DataReceivedEventArgs eventArgs)
						{
							if (!String.IsNullOrEmpty(eventArgs.Data))
							{
								OnAssemblerError(eventArgs.Data);
							}
						};
						try
						{
							ChildProcess.Start();
						}
						catch
						{
							// Not spawned: cleared so that the cleanup below has no child to wait for.
							ChildProcess.Dispose();
							ChildProcess = null;
							throw;
						}
						// Asynchronous reading can only begin after Process.Start.
						ChildProcess.BeginOutputReadLine();
						ChildProcess.BeginErrorReadLine();

						// Wait for the assembler to respond to us
						ReadInitResponsePacket();
					}
					else
					{
						throw new AssemblerCommunicationException("Failed to signal assembler to initialize");
					}
				}
				catch (Exception exception)
				{
					// Clean up anything on failure
					WaitForExit();
					// Any failure, including a rejected init reply, first tries to shut down a
					// spawned child; if none was spawned, WaitForExit just returns -1.
					throw exception;
				}
			}
		}

		/// <summary>
		/// Returns the child's exit code, or -1 when no child is running; once the exit packet is
		/// signalled it waits with no timeout.
		/// </summary>
		public int WaitForExit()
		{
			int ExitCode = -1;

			if (ChildProcess != null)
			{
				try
				{
					using (MemoryMappedViewStream Stream = SharedMemory.CreateViewStream())
					{
						BinaryWriter Writer = new BinaryWriter(Stream, Encoding.UTF8, true);

						// Tell the assembler that we're done and it should die now
						Writer.Write(ExitPacketFourCC);

						if (ChildDataEvent.Set())
						{
							ChildProcess.WaitForExit();
							ExitCode = ChildProcess.ExitCode;
						}
						else
						{
							throw new AssemblerCommunicationException("Failed to tell assembler to exit");
						}
					}
				}
				finally
				{
					// The child is disposed and cleared even when signalling throws, so a later
					// Start can spawn a fresh one.
					ChildProcess.Dispose();
					ChildProcess = null;
				}
			}

			return ExitCode;
		}

		/// <summary>
		/// Returns the success flag from the child's final reply; bad or unknown replies throw
		/// instead. An empty aAssembly skips the loop and returns true without contacting the
		/// child.
		/// </summary>
		public bool Assemble(string aObjectName, string aAssembly)
		{
			byte[] AssemblyBytes = Encoding.UTF8.GetBytes(aAssembly);
			bool Success = true;
			int TotalWriteSize = 0;

			// Example: with a 10-byte object name, 5000 bytes of assembly go as 4073 bytes in the
			// initial packet (4096 - 13 - 10) and then the remaining 927 in one extra packet,
			// which could hold up to 4087.
			while (Success && (TotalWriteSize < AssemblyBytes.Length))
			{
				// Write the next chunk
				if (TotalWriteSize == 0)
				{
					TotalWriteSize += WriteInitialDataPacket(aObjectName, AssemblyBytes);
				}
				else
				{
					TotalWriteSize += WriteExtraDataPacket(AssemblyBytes, TotalWriteSize);
				}

				// Wait for the answer
				if (TotalWriteSize >= AssemblyBytes.Length)
				{
					Success = SignalAndReadFinalResponse();
				}
				else
				{
					SignalAndReadPartialResponse();
				}
			}

			return Success;
		}

		private void WriteInitPacket()
		{
			using (MemoryMappedViewStream Stream = SharedMemory.CreateViewStream())
			{
				BinaryWriter Writer = new BinaryWriter(Stream, Encoding.UTF8, true);

				Writer.Write(InitFourCC);
				Writer.Write(ProtocolVersionC);
				Writer.Write(MemorySizeC);
			}
		}

		/// <summary>
		/// Layout: tag (4), more-data flag (1), name length (4), name bytes, chunk length (4),
		/// chunk; the fixed parts are the 13 bytes subtracted from the block size.
		/// </summary>
		private int WriteInitialDataPacket(string aObjectName, byte[] aBytes)
		{
			byte[] ObjectNameBytes = Encoding.UTF8.GetBytes(aObjectName);
			int DataLength = (int)(MemorySizeC - 13); // Account for headers, and also the object name bytes

			// The name has to fit in the first packet alongside the headers.
			if (ObjectNameBytes.Length > DataLength)
			{
				throw new ArgumentOutOfRangeException("Object name too long");
			}

			DataLength -= ObjectNameBytes.Length;
			// The flag tells the child whether another packet follows this one.
			bool HasMoreData = (DataLength < aBytes.Length);
			int SendLength = (HasMoreData ? DataLength : aBytes.Length);

			using (MemoryMappedViewStream Stream = SharedMemory.CreateViewStream())
			{
				BinaryWriter Writer = new BinaryWriter(Stream, Encoding.UTF8, true);

				Writer.Write(InitialDataPacketFourCC);
				Writer.Write(HasMoreData);
				Writer.Write(ObjectNameBytes.Length);
				Writer.Write(ObjectNameBytes);
				Writer.Write(SendLength);
				Writer.Write(aBytes, 0, SendLength);
			}

			return SendLength;
		}

		/// <summary>
		/// Layout: tag (4), more-data flag (1), chunk length (4), chunk; with no name, a packet
		/// carries up to 4087 bytes.
		/// </summary>
		private int WriteExtraDataPacket(byte[] aBytes, int aStartPosition)
		{
			int DataLength = (int)(MemorySizeC - 9); // Account for headers

			if (aStartPosition >= aBytes.Length)
			{
				throw new ArgumentOutOfRangeException("Start position is past the end of the buffer");
			}

			int RemainingBytes = aBytes.Length - aStartPosition;
			bool HasMoreData = (DataLength < RemainingBytes);
			int SendLength = (HasMoreData ? DataLength : RemainingBytes);

			using (MemoryMappedViewStream Stream = SharedMemory.CreateViewStream())
			{
				BinaryWriter Writer = new BinaryWriter(Stream, Encoding.UTF8, true);

				Writer.Write(ExtraDataPacketFourCC);
				Writer.Write(HasMoreData);
				Writer.Write(SendLength);
				Writer.Write(aBytes, aStartPosition, SendLength);
			}

			return SendLength;
		}

		/// <summary>
		/// Waits through a single timeout with no check on the child being alive; the reply is the
		/// init tag followed by a bool, and false means the child does not support this protocol.
		/// </summary>
		private void ReadInitResponsePacket()
		{
			if (!ChildReceivedEvent.WaitOne(WaitDurationC))
			{
				throw new AssemblerCommunicationException("Assembler failed to respond to initialization request");
			}

			using (MemoryMappedViewStream Stream = SharedMemory.CreateViewStream())
			{
				BinaryReader Reader = new BinaryReader(Stream, Encoding.UTF8, true);

				if (Reader.ReadUInt32() != AssemblerInitResponseFourCC)
				{
					throw new AssemblerCommunicationException("Assembler initialization response invalid: FourCC mismatch");
				}
				if (!Reader.ReadBoolean())
				{
					throw new AssemblerCommunicationException("Assembler reported not supported: Make sure it is up to date");
				}
			}
		}

		/// <summary>
		/// Returns normally only on the OK tag; the bad-data tag or any other tag throws, and an
		/// unknown tag is shown as a decimal number.
		/// </summary>
		private void SignalAndReadPartialResponse()
		{
			if (SignalAndWaitForResponse(WaitDurationC))
			{
				using (MemoryMappedViewStream Stream = SharedMemory.CreateViewStream())
				{
					BinaryReader Reader = new BinaryReader(Stream, Encoding.UTF8, true);
					uint DataResult = Reader.ReadUInt32();

					if (DataResult == AssemblerDataOKResponseFourCC)
					{
						return;
					}
					if (DataResult == AssemblerDataBadResponseFourCC)
					{
						throw new AssemblerCommunicationException("Assembler reported partial data transmission failure");
					}
					throw new AssemblerCommunicationException(string.Format("Assembler partial data response invalid: Unknown FourCC {0}", DataResult));
				}
			}
			else
			{
				throw new AssemblerCommunicationException("Assembler timed out while waiting for data response");
			}
		}

		/// <summary>
		/// Expects the finished tag followed by a bool, which becomes Assemble's result; any other
		/// tag throws.
		/// </summary>
		private bool SignalAndReadFinalResponse()
		{
			bool Success = false;

			if (SignalAndWaitForResponse(WaitDurationC))
			{
				using (MemoryMappedViewStream Stream = SharedMemory.CreateViewStream())
				{
					BinaryReader Reader = new BinaryReader(Stream, Encoding.UTF8, true);
					uint DataResult = Reader.ReadUInt32();

					if (DataResult == AssemblerAssemblyFinishedFourCC)
					{
						Success = Reader.ReadBoolean();
					}
					else
					{
						throw new AssemblerCommunicationException(string.Format("Assembler final data response invalid: Unknown FourCC {0}", DataResult));
					}
				}
			}
			else
			{
				throw new AssemblerCommunicationException("Assembler timed out while waiting for data response");
			}

			return Success;
		}


		/// <summary>
		/// Sets the data event and waits on the reply event, then keeps waiting in
		/// timeout slices while the child runs. It returns false only after the child has exited
		/// without replying, which callers report as a timeout.
		/// </summary>
		private bool SignalAndWaitForResponse(TimeSpan aTimeout)
		{
			bool WaitResult = ChildDataEvent.Set() && ChildReceivedEvent.WaitOne(aTimeout);

			// Wait until either it's done or we've timed out
			while (!WaitResult)
			{
				// The process ended already, no response will come
				if (ChildProcess.HasExited)
				{
					break;
				}

				// Our process is still alive but it didn't return yet, keep waiting
				WaitResult = ChildReceivedEvent.WaitOne(aTimeout);
			}

			return WaitResult;
		}

		private void OnAssemblerNotify(string aMessage)
		{
			AssemblerNotifyHandler?.Invoke(this, new CompilerNotifyEventArgs(aMessage));
		}

		private void OnAssemblerError(string aMessage)
		{
			AssemblerErrorHandler?.Invoke(this, new CompilerNotifyEventArgs(aMessage));
		}

		private static uint MakeFourCC(string aValue)
		{
			if (String.IsNullOrEmpty(aValue))
			{
				throw new ArgumentNullException("aValue");
			}
			else if (aValue.Length > 4 && !aValue.All(c => (' ' <= c) && (c <= '~')))
			{
				throw new ArgumentOutOfRangeException("aValue");
			}

			string PaddedValue = aValue.PadRight(4);

			// Pads to four characters with spaces and packs each character into one byte, first
			// lowest: "PCIN" gives 0x50 + (0x43 << 8) + (0x49 << 16) + (0x4E << 24) = 0x4E494350.
			return (uint)(PaddedValue[0] + (PaddedValue[1] << 8) + (PaddedValue[2] << 16) + (PaddedValue[3] << 24));
		}
	}
}
