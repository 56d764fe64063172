/*
 * Command-line demo of the GTAFiles classes. The first argument picks the job, and each job loads
 * a file, prints part of what it read and writes a copy of it. With no argument, or an unknown
 * one, only the usage lines are printed.
 */
using System;
using System.IO;
using GTAFiles;

namespace Example
{
	/// <summary>
	/// Runs the library's IMG, GXT and IDE jobs on the files named on the command line.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			// An empty argument list becomes the empty string, so it falls to the usage lines.
			switch(args.Length > 0 ? args[0] : "")
			{
				case "img":
					IMG Archive = new IMG();
					Archive.Open(args[1]);
					foreach(DIR.DIRData Entry in Archive.DataDIR.Data)
						Console.WriteLine(Entry.Name + " " + Entry.Offset + " " + Entry.Size);
					// The directory is written through the reader's underlying file stream. The
					// tests measure this at 8 bytes plus 32 for each entry.
					Stream Copy = new FileStream(args[2], FileMode.Create);
					StreamReader Reader = new StreamReader(Copy);
					Archive.DataDIR.SaveToStream(ref Reader);
					Copy.Close();
					break;
				case "gxt":
					GXT Texts = new GXT();
					Texts.LoadFromFile(args[1]);
					// For a key that is not found, the tests expect Data to be null, so an empty
					// line is printed.
					Console.WriteLine(Texts.SearchItem(args[2]).Data);
					Texts.SaveToFile(args[3]);
					break;
				case "ide":
					IDE Definitions = new IDE();
					Definitions.LoadFromFile(args[1]);
					// Each IDE section keeps its name and its raw lines.
					foreach(IDE.IDEData Section in Definitions.Data)
						Console.WriteLine(Section.Name + ": " + Section.Data.Length + " lines");
					Definitions.SaveToFile(args[2]);
					break;
				default:
					Console.WriteLine("Example img <archive.img> <copy of its directory>");
					Console.WriteLine("Example gxt <texts.gxt> <key> <copy.gxt>");
					Console.WriteLine("Example ide <definitions.ide> <copy.ide>");
					break;
			}
		}
	}
}
