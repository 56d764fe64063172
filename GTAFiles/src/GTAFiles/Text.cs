/*
 * Holds shared helpers and two line-based text formats. Routines splits a line into trimmed words,
 * skipping blank and comment lines, and turns byte arrays into integers for the binary readers.
 * CFG sorts lines into five buckets by a leading marker word and searches them by the word at a
 * given position. IDE groups comma-separated lines into named sections that are closed by "end".
 */
using System;
using System.IO;
using System.Collections;
using CodeProject;

namespace GTAFiles
{
	#region Config
	// Some global functions
	public static class Routines
	{
		/// <summary>
		/// Returns null for an empty line, or for any line holding '#' or ';' anywhere, so such
		/// lines are dropped whole. For example, "1,  cube ,, 5" with filter "," gives ["1",
		/// "cube", "5"]: the empty word between the two commas is skipped.
		/// </summary>
		public static ArrayList ToArrayList(string Line, string Filter)
		{
			string OutLine = Line.Trim();
			if(OutLine == "") return null;
			if(Line.Contains("#") | Line.Contains(";")) return null;
			OutLine = OutLine.Replace("\t"," ");
			string[] Words = OutLine.Split(Filter.ToCharArray());
			ArrayList Text = new ArrayList(1);
			for(int i=0; i < Words.Length; i++)
			{
				if(Words[i] != "")
				{
					Text.Add(Words[i].Trim());
				}
			}
			return Text;
		}

		// Converting to int
		public static int Array16(byte[] Data)
		{
			// Little-endian, so {0x34, 0x12} gives 0x1234; any other length gives 0.
			if(Data.Length != 0x02) return 0;
			return Data[0] + Data[1] * 0x100;
		}

		public static int Array32(byte[] Data)
		{
			if(Data.Length != 0x04) return 0;
			// Adds the low pair to the high pair times 0x10000. A high byte of 0x80 or more wraps
			// the result negative.
			return Array16(new byte[]{Data[0],Data[1]}) + Array16(new byte[]{Data[2],Data[3]}) * 0x10000;
		}

		/// <summary>
		/// Big-endian, so the first byte is the most significant: {0x12, 0x34} gives 0x1234.
		/// </summary>
		public static int ArrayConvert(byte[] Data)
		{
			int myInt = 0;
			for(int i=0; i < Data.Length; i++)
			{
				myInt += Data[Data.Length-1-i] << (0x08 * i);
			}
			return myInt;
		}
	}

	/// <summary>
	/// CFG file handler
	/// </summary>
	public class CFG
	{
		public CFG()
		{
		}
		public struct CFGData
		{
			public ArrayList[]	Data;
		}

		/// <summary>
		/// Bucket 0 takes lines with no known marker, and buckets 1 to 4 take lines starting with
		/// %, !, $ and ^. Each bucket's array stays null until its first line arrives.
		/// </summary>
		public CFGData[] Data = new CFGData[0x05];

		public void LoadFromFile(string FileName)
		{
			Stream FileStream = new FileStream(FileName,System.IO.FileMode.OpenOrCreate);
			StreamReader Data = new StreamReader(FileStream);
			while(!Data.EndOfStream)
			{
				ArrayList Tmp = Routines.ToArrayList(Data.ReadLine()," ");
				if(Tmp != null)
				{
					int Index = 0;
					// The marker word stays as the line's first word, so saving writes it back.
					switch(Tmp[0].ToString())
					{
						case "%":
							Index = 1;
							break;
						case "!":
							Index = 2;
							break;
						case "$":
							Index = 3;
							break;
						case "^":
							Index = 4;
							break;
					}
					if(this.Data[Index].Data == null) this.Data[Index].Data = new ArrayList[0];
					// Grows by one slot for each line, appending in file order.
					Array.Resize(ref this.Data[Index].Data, this.Data[Index].Data.Length+1);
					this.Data[Index].Data[this.Data[Index].Data.Length-1] = Tmp;
				}
			}
			Data.Close();
			FileStream.Close();
		}
		public void SaveToFile(string FileName)
		{
			Stream FileStream = new FileStream(FileName,System.IO.FileMode.Create);
			StreamWriter Data = new StreamWriter(FileStream);
			// Lines are written bucket by bucket, so lines with different markers come out grouped
			// rather than in their original order.
			foreach(CFGData Categories in this.Data)
			{
				if(Categories.Data == null) continue;
				foreach(ArrayList OneLine in Categories.Data)
				{
					string myLine = "";
					for(int i=0; i < OneLine.Count; i++)
					{
						myLine += OneLine[i].ToString() + " ";
					}
					Data.WriteLine(myLine.Trim());
				}
			}
			Data.Close();
			FileStream.Close();
		}

		/// <summary>
		/// Returns the first bucket that holds a line whose word at position ID equals Name, or -1.
		/// </summary>
		public int SearchCategory(string Name, int ID)
		{
			for(int i=0; i < this.Data.Length; i++)
			{
				if(SearchID(Name,i,ID) != -1) return i;
			}
			return -1;
		}

		public int SearchID(string Name, int Category, int ID)
		{
			if((Category == -1) | (Category >= this.Data.Length)) return -1;
			if(this.Data[Category].Data == null) return -1;
			for(int i=0; i < this.Data[Category].Data.Length; i++)
			{
				// Lines with fewer than ID+1 words are skipped rather than indexed.
				if((ID < this.Data[Category].Data[i].Count) && (Name == this.Data[Category].Data[i][ID].ToString())) return i;
			}
			return -1;
		}
	}
	#endregion

	/// <summary>
	/// IDE file handler
	/// </summary>
	public class IDE
	{
		public IDE() {}

		public struct IDEData
		{
			public string		Name;
			public ArrayList[]	Data;
		}

		public IDEData[] Data = new IDEData[0x00];

		public void LoadFromFile(string FileName)
		{
			Stream FileStream = new FileStream(FileName,System.IO.FileMode.OpenOrCreate);
			StreamReader Data = new StreamReader(FileStream);
			// -1 until a section's name line, and again after its 'end'.
			int myIndex = -1;
			while(!Data.EndOfStream)
			{
				ArrayList Tmp = Routines.ToArrayList(Data.ReadLine(),",");
				if(Tmp != null)
				{
					// A one-word line is either "end", in any letter case, or the name of a new
					// section.
					if(Tmp.Count == 0x01)
					{
						if(Tmp[0].ToString().ToUpper() == "END")
						{
							myIndex = -1;
						}
						else
						{
							Array.Resize(ref this.Data, this.Data.Length + 1);
							myIndex = this.Data.Length - 1;
							this.Data[myIndex].Name = Tmp[0].ToString();
							this.Data[myIndex].Data = new ArrayList[0];
						}
					}
					else if((Tmp.Count > 0x01) && (myIndex != -1))
					{
						// This is only reached inside an open section; multi-word lines before a
						// section name or after its "end" are dropped.
						Array.Resize(ref this.Data[myIndex].Data, this.Data[myIndex].Data.Length + 1);
						this.Data[myIndex].Data[this.Data[myIndex].Data.Length-1] = Tmp;
					}
				}
			}
			Data.Close();
			FileStream.Close();
		}
		public void SaveToFile(string FileName)
		{
			Stream FileStream = new FileStream(FileName,System.IO.FileMode.Create);
			StreamWriter Data = new StreamWriter(FileStream);
			foreach(IDEData myData in this.Data)
			{
				Data.WriteLine(myData.Name);
				foreach(ArrayList OneLine in myData.Data)
				{
					string myLine = "";
					for(int i=0; i < OneLine.Count; i++)
					{
						// Words are joined with ", ", which ToArrayList splits back apart on
						// commas when the file is read again.
						myLine += (i > 0 ? ", " : "") + OneLine[i].ToString();
					}
					Data.WriteLine(myLine.Trim());
				}
				Data.WriteLine("end");
			}
			Data.Close();
			FileStream.Close();
		}
	}
}
