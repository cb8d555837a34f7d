/*
 * Stand-in for the Papyrus assembler program that the compiler's ChildAssemblerProcess starts.
 * It speaks the same shared-memory protocol, but it is no real assembler: it checks that every
 * ".endX" line of the received assembly closes an open ".x" block and writes the text unchanged
 * to <root>/<object name>.pex. Arguments: -C="<name base>" -R="<root folder>" /V or /Q.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using PCompiler;

namespace PapyrusAssembler
{
	class Program
	{
		static int Main(string[] args)
		{
			string NameBase = args.FirstOrDefault(a => a.StartsWith("-C="))?.Substring(3);
			string Root = args.FirstOrDefault(a => a.StartsWith("-R="))?.Substring(3) ?? ".";
			bool Verbose = args.Contains("/V");
			if (NameBase == null)
			{
				Console.Error.WriteLine("usage: PapyrusAssembler -C=<name base> -R=<root folder> [/V|/Q]");
				return 2;
			}

			string MemoryName = "PapyrusCompiler." + NameBase + ".Data";
			using MemoryMappedFile Memory = OperatingSystem.IsWindows() ? MemoryMappedFile.OpenExisting(MemoryName)
				: MemoryMappedFile.CreateFromFile(SharedEvent.TempFilePath(MemoryName), FileMode.Open, null, 0);
			SharedEvent DataEvent = new SharedEvent("PapyrusCompiler." + NameBase + ".DataEvent");
			SharedEvent ReceivedEvent = new SharedEvent("PapyrusCompiler." + NameBase + ".ReceivedEvent");
			string ObjectName = null;
			MemoryStream Received = new MemoryStream();
			bool AllAssembled = true;

			while (DataEvent.WaitOne(TimeSpan.FromMinutes(1)))
			{
				using MemoryMappedViewStream Stream = Memory.CreateViewStream();
				BinaryReader Reader = new BinaryReader(Stream, Encoding.UTF8, true);
				BinaryWriter Writer = new BinaryWriter(Stream, Encoding.UTF8, true);
				string Tag = Encoding.ASCII.GetString(Reader.ReadBytes(4));
				// The reply tag, and the flag that the init and final replies carry.
				string Reply = "PABA";
				bool? Flag = null;

				if (Tag == "PCEX")
				{
					return AllAssembled ? 0 : 1;
				}
				if (Tag == "PCIN")
				{
					Reply = "PAIR";
					Flag = Reader.ReadUInt16() == 1;
				}
				else if (Tag == "PCID" || Tag == "PCED")
				{
					bool More = Reader.ReadBoolean();
					if (Tag == "PCID")
					{
						ObjectName = Encoding.UTF8.GetString(Reader.ReadBytes(Reader.ReadInt32()));
						Received.SetLength(0);
					}
					Received.Write(Reader.ReadBytes(Reader.ReadInt32()));
					if (More)
					{
						Reply = "PAOK";
					}
					else
					{
						Reply = "PAAF";
						Flag = Assemble(ObjectName, Encoding.UTF8.GetString(Received.ToArray()), Root, Verbose);
						AllAssembled &= Flag.Value;
					}
				}
				Stream.Position = 0;
				Writer.Write(Encoding.ASCII.GetBytes(Reply));
				if (Flag.HasValue)
				{
					Writer.Write(Flag.Value);
				}
				ReceivedEvent.Set();
			}
			Console.Error.WriteLine("Timed out waiting for the compiler");
			return 1;
		}

		static bool Assemble(string aObjectName, string aAssembly, string aRoot, bool aVerbose)
		{
			Stack<string> Open = new Stack<string>();
			string[] Lines = aAssembly.Split('\n');
			for (int i = 0; i < Lines.Length; i++)
			{
				string Directive = Lines[i].Trim().Split(' ')[0];
				if (Directive.StartsWith(".end") && Directive.Length > 4)
				{
					string Block = "." + char.ToLowerInvariant(Directive[4]) + Directive.Substring(5);
					while (Open.Count > 0 && Open.Peek() != Block)
					{
						Open.Pop();
					}
					if (Open.Count == 0)
					{
						Console.Error.WriteLine(aObjectName + "(" + (i + 1) + "): " + Directive + " closes no open " + Block);
						return false;
					}
					Open.Pop();
				}
				else if (Directive.StartsWith("."))
				{
					Open.Push(Directive);
				}
			}
			string OutFile = Path.Combine(aRoot, aObjectName.Replace(':', Path.DirectorySeparatorChar) + ".pex");
			Directory.CreateDirectory(Path.GetDirectoryName(OutFile));
			// The .pex written here holds the assembly text exactly as received, whereas the real
			// Papyrus assembler writes compiled binary bytecode to its .pex files.
			File.WriteAllText(OutFile, aAssembly);
			if (aVerbose)
			{
				Console.WriteLine("Assembled " + aObjectName + " to " + OutFile);
			}
			return true;
		}
	}
}
