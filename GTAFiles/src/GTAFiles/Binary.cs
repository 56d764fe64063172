/*
 * Reads and writes binary game archives. DIR reads the entry table of an IMG archive (a magic
 * string, a count, then fixed 32-byte records) and can write it back; IMG opens a file and hands
 * its stream to its DIR. GXT loads and saves tables of numbered text keys, and finds a key by
 * hashing a lookup string. Numbers are read as little-endian 32-bit values through
 * Routines.Array32 and written by BinaryWriter, which uses the same byte order.
 */
using System;
using System.Text;
using System.IO;
using CodeProject;

namespace GTAFiles
{
	#region Streams
	/// <summary>
	/// DIR header from an img file
	/// </summary>
	public class DIR
	{
		/// <summary>
		/// One directory record: a 4-byte offset, a 4-byte size and a 24-byte zero-padded name, 32
		/// bytes on disk.
		/// </summary>
		public struct DIRData
		{
			public string Name;
			public int Offset;
			public int Size;
		}

		/// <summary>
		/// Starts empty and stays empty if loading stops at a failed check.
		/// </summary>
		public DIRData[] Data = new DIRData[0x00];

		/// <summary>
		/// Reads the "VER2" magic, then the entry count, then one record per entry. The parameter
		/// shadows the field, so the array is reached through this.Data.
		/// </summary>
		public void LoadFromStream(ref Stream Data)
		{
			byte[] Version = new byte[0x04];
			Data.Read(Version,0x00,0x04);
			if(Encoding.ASCII.GetString(Version) != "VER2") return;
			byte[] Elements = new byte[0x04];
			Data.Read(Elements,0x00,0x04);
			if(Routines.Array32(Elements) == 0x00) return;
			// Counts whose top byte is 0x80 or more come out negative from Array32.
			if(Routines.Array32(Elements) < 0x00) return;
			// A count larger than the remaining bytes divided by 32 cannot fit. For example, with
			// 100 bytes left at most 3 entries are allowed.
			if(Data.CanSeek && Routines.Array32(Elements) > (Data.Length - Data.Position) / 32) return;
			System.Array.Resize(ref this.Data,Routines.Array32(Elements));
			for(int i=0; i < this.Data.Length; i++)
			{
				byte[] Offset = new byte[0x04];
				Data.Read(Offset,0x00,0x04);
				this.Data[i].Offset = Routines.Array32(Offset);
				byte[] Size = new byte[0x04];
				Data.Read(Size,0x00,0x04);
				this.Data[i].Size = Routines.Array32(Size);
				byte[] Name = new byte[24];
				Data.Read(Name,0x00,24);
				// Keeps only the text before the first zero byte of the padded name.
				this.Data[i].Name = Encoding.ASCII.GetString(Name, 0, 24).Split('\0')[0];
			}
		}
		/// <summary>
		/// Writes the same layout that LoadFromStream reads, through the reader's underlying stream
		/// at its current position.
		/// </summary>
		public void SaveToStream(ref StreamReader Data)
		{
			BinaryWriter Writer = new BinaryWriter(Data.BaseStream);
			Writer.Write(Encoding.ASCII.GetBytes("VER2"));
			Writer.Write(this.Data.Length);
			foreach(DIRData Entry in this.Data)
			{
				Writer.Write(Entry.Offset);
				Writer.Write(Entry.Size);
				// Pads with zeros or cuts to exactly 24 bytes, so each record stays 32 bytes.
				Writer.Write(Encoding.ASCII.GetBytes(Entry.Name.PadRight(24, '\0').Substring(0, 24)));
			}
			// The writer is not closed, so Flush is what pushes the written bytes through to the
			// base stream, which stays open.
			Writer.Flush();
		}
	}
	/// <summary>
	/// IMG file handler
	/// </summary>
	public class IMG
	{
		public DIR DataDIR = new DIR();

		public IMG()
		{}

		public void Open(string FileName)
		{
			// The stream is closed right after loading, so DataDIR keeps only the parsed entries.
			Stream TmpStream = new FileStream(FileName, FileMode.OpenOrCreate);
			DataDIR.LoadFromStream(ref TmpStream);
			TmpStream.Close();
		}

		public void Close()
		{}
	}
	#endregion

	/// <summary>
	/// GXT file handler
	/// </summary>
	public class GXT
	{
		/// <summary>
		/// Ident is the hash value that SearchItem compares against; Data is the text read from the
		/// table's TDAT area.
		/// </summary>
		public struct Key
		{
			public int		Ident;
			public string	Data;
		}
		/// <summary>
		/// Offset is where this table's TKEY block starts in the file.
		/// </summary>
		public struct Table
		{
			public string	Name;
			public int		Offset;
			public Key[]	Keys;
		}
		private Table[] Data = new Table[0x00];

		// Some type of constructor
		public GXT()
		{}
		// Loading from a gxt file
		public void LoadFromFile(string FileName)
		{
			// Files shorter than the 12-byte header (version, "TABL", size) load nothing.
			Stream File = new FileStream(FileName,System.IO.FileMode.OpenOrCreate);
			// Reading file parameter to see if it is a valid gxt
			if(File.Length < 0x0C)
			{
				File.Close();
				return;
			}
			byte[] Version = new byte[0x04];
			File.Read(Version,0x00,0x04);
			// The version must decode as 0x00080004, which is the bytes 04 00 08 00.
			if(Routines.Array32(Version) != 0x00080004)
			{
				File.Close();
				return;
			}
			byte[] Tmp = new byte[0x04];
			File.Read(Tmp,0x00,0x04);
			if(Encoding.ASCII.GetString(Tmp) != "TABL")
			{
				File.Close();
				return;
			}
			byte[] Size32 = new byte[0x04];
			File.Read(Size32,0x00,0x04);
			if((Routines.Array32(Size32) < 0x00) || (Routines.Array32(Size32) > File.Length - File.Position))
			{
				File.Close();
				return;
			}
			// Each TABL entry is 12 bytes (an 8-byte name and a 4-byte offset), so a size of 24
			// gives two tables.
			Array.Resize(ref Data, Routines.Array32(Size32) / 0x0C);
			for(int i=0; i < Data.Length; i++)
			{
				byte[] Name = new byte[0x08];
				File.Read(Name,0x00,0x08);
				Data[i].Name = Encoding.ASCII.GetString(Name).Trim();
				byte[] Offset = new byte[0x04];
				File.Read(Offset,0x00,0x04);
				Data[i].Offset = Routines.Array32(Offset);
				// For every table after the first, the stored offset points at an 8-byte copy of
				// its name, so 8 is added to land on TKEY.
				if(i != 0) Data[i].Offset += 0x08;
			}
			for(int i=0; i < Data.Length; i++)
			{
				File.Position = Data[i].Offset;
				byte[] Tmp2 = new byte[0x04];
				File.Read(Tmp2,0x00,0x04);
				if(Encoding.ASCII.GetString(Tmp2) != "TKEY")
				{
					// Keeps only the tables whose keys were read.
					Array.Resize(ref Data, i);
					File.Close();
					return;
				}
				byte[] Size = new byte[0x04];
				File.Read(Size,0x00,0x04);
				if((Routines.Array32(Size) < 0x00) || (Routines.Array32(Size) > File.Length - File.Position))
				{
					Array.Resize(ref Data, i);
					File.Close();
					return;
				}
				// Each key entry is 8 bytes: the text offset, then Ident.
				Array.Resize(ref Data[i].Keys, Routines.Array32(Size) / 0x08);
				for(int a=0; a < Data[i].Keys.Length; a++)
				{
					byte[] Offset = new byte[0x04];
					File.Read(Offset,0x00,0x04);
					byte[] Ident = new byte[0x04];
					File.Read(Ident,0x00,0x04);
					Data[i].Keys[a].Ident = Routines.Array32(Ident);
					long myPos = File.Position;
					// The text starts after TKEY's 8-byte header, the key entries and TDAT's
					// 8-byte header. For example, a table at 36 with Size 16 and text offset 3
					// reads from 36 + 8 + 16 + 8 + 3 = 71.
					File.Position = Data[i].Offset + 0x10 + Routines.Array32(Size) + Routines.Array32(Offset);
					byte[] Value = new byte[0x01];
					do
					{
						// The text ends at its zero byte or at the end of the file.
						if(File.Read(Value,0x00,0x01) == 0) break;
						// Data starts as null, and concatenating a string onto null yields just
						// the new character.
						if(Value[0] != 0x00) Data[i].Keys[a].Data += Encoding.ASCII.GetString(Value);
					}while(Value[0] != 0x00);
					// Returns to the next key entry after following the text pointer.
					File.Position = myPos;
				}
			}
			File.Close();
		}

		// Saving back to file
		public void SaveToFile(string FileName)
		{
			// Each table's entry in TABL points at its TKEY and TDAT, which for all but the first
			// table follow its 8-byte name
			MemoryStream Tables = new MemoryStream();
			MemoryStream Blocks = new MemoryStream();
			BinaryWriter TableWriter = new BinaryWriter(Tables);
			BinaryWriter Writer = new BinaryWriter(Blocks);
			for(int i=0; i < Data.Length; i++)
			{
				byte[] Name = Encoding.ASCII.GetBytes(Data[i].Name.PadRight(0x08, '\0').Substring(0, 0x08));
				TableWriter.Write(Name);
				// This is the offset of the table's block: the 12-byte header, plus 12 bytes per
				// TABL entry, plus the blocks already written. With two tables and a 27-byte first
				// block, the second table gets 12 + 24 + 27 = 63; that points at its name,
				// matching the 8 the loader adds.
				TableWriter.Write(0x0C + Data.Length * 0x0C + (int)Blocks.Length);
				if(i != 0) Writer.Write(Name);
				MemoryStream Texts = new MemoryStream();
				Writer.Write(Encoding.ASCII.GetBytes("TKEY"));
				Writer.Write(Data[i].Keys.Length * 0x08);
				foreach(Key MyKey in Data[i].Keys)
				{
					// Text offsets are relative to the start of this table's TDAT data.
					Writer.Write((int)Texts.Length);
					Writer.Write(MyKey.Ident);
					// Each text is stored zero-terminated, which is where the loader's
					// byte-by-byte read stops.
					byte[] Text = Encoding.ASCII.GetBytes(MyKey.Data + "\0");
					Texts.Write(Text, 0x00, Text.Length);
				}
				Writer.Write(Encoding.ASCII.GetBytes("TDAT"));
				Writer.Write((int)Texts.Length);
				Writer.Write(Texts.ToArray());
			}
			BinaryWriter File = new BinaryWriter(new FileStream(FileName, FileMode.Create));
			File.Write(0x00080004);
			File.Write(Encoding.ASCII.GetBytes("TABL"));
			File.Write(Data.Length * 0x0C);
			File.Write(Tables.ToArray());
			File.Write(Blocks.ToArray());
			File.Close();
		}

		// Search for an item
		public Key SearchItem(string Ident)
		{
			CRC32 CRC = new CRC32();
			byte[] myData = Encoding.ASCII.GetBytes(Ident);
			byte[] Hash = CRC.ComputeHash(myData);
			// The hash bytes are read as a big-endian int and inverted bitwise before being
			// compared with Ident.
			int myHash = Routines.ArrayConvert(Hash);
			myHash = ~myHash;
			foreach(Table MyTable in this.Data)
			{
				foreach(Key MyKey in MyTable.Keys)
				{
					if(myHash == MyKey.Ident) return MyKey;
				}
			}
			// When nothing matches, a default Key is returned, with Ident 0 and null Data.
			return new Key();
		}
	}

	/// <summary>
	/// DFF file handler
	/// </summary>
	public class DFF
	{
		public DFF()
		{
		}

		public void LoadFromFile(string FileName)
		{
		}
		public void LoadFromStream(ref Stream FileStream)
		{
		}
	}

	/// <summary>
	/// TXD file handler
	/// </summary>
	public class TXD
	{
		public TXD()
		{}
	}
}
