/*
 * Builds binary files from 32-bit numbers and raw ASCII, then checks IMG directory reading and DIR
 * round trips. It also checks GXT lookups across its tables and IDE round trips.
 */
using System.IO;
using System.Text;
using System.Threading.Tasks;
using GTAFiles;
using Xunit;

public class GTAFilesTests
{
	// Writes a file of 32-bit little-endian numbers and ASCII strings.
	static string Write(params object[] Parts)
	{
		string FileName = Path.GetTempFileName();
		BinaryWriter Writer = new BinaryWriter(File.Create(FileName));
		foreach(object Part in Parts)
		{
			if(Part is int) Writer.Write((int)Part);
			else Writer.Write(Encoding.ASCII.GetBytes((string)Part));
		}
		Writer.Close();
		return FileName;
	}

	static IMG OpenImg(params object[] Parts)
	{
		IMG Archive = new IMG();
		Archive.Open(Write(Parts));
		return Archive;
	}

	static IMG TwoEntries()
	{
		// After "VER2" and the entry count, each entry takes 32 bytes: offset, size and a 24-byte
		// name. So a.dff is at offset 1 with size 2.
		return OpenImg("VER2", 2, 1, 2, "a.dff".PadRight(24, '\0'), 3, 1, "b.txd".PadRight(24, '\0'));
	}

	// Keys "123456789" and "GO"; an Ident is the inverted CRC-32 of its key.
	static GXT LoadGxt(int Version)
	{
		GXT Texts = new GXT();
		// The table list holds two 12-byte entries: an 8-byte name and a block offset. Twelve
		// header bytes plus the 24-byte list give MAIN's offset of 36. MAIN's TKEY (16 bytes) and
		// TDAT (20 bytes) then give 72. Unlike MAIN's block, the second block opens with its own
		// 8-byte name.
		Texts.LoadFromFile(Write(Version, "TABL", 24, "MAIN\0\0\0\0", 36, "MISSION1", 72,
			"TKEY", 8, 0, ~unchecked((int)0xCBF43926), "TDAT", 12, "Nine digits\0",
			"MISSION1", "TKEY", 8, 0, ~0x1882973C, "TDAT", 3, "Go\0"));
		return Texts;
	}

	[Fact]
	public void ImgOpenReadsTheDirectory()
	{
		DIR.DIRData[] Data = TwoEntries().DataDIR.Data;
		Assert.Equal(2, Data.Length);
		Assert.Equal("a.dff 1 2", Data[0].Name + " " + Data[0].Offset + " " + Data[0].Size);
		Assert.Equal("b.txd 3 1", Data[1].Name + " " + Data[1].Offset + " " + Data[1].Size);
	}

	[Fact]
	public void ImgWithoutAValidDirectoryHasNoEntries()
	{
		// A "VER1" header gives no entries, and so does a count of 2 with only one entry present.
		Assert.Empty(OpenImg("VER1", 1, 1, 2, "a.dff".PadRight(24, '\0')).DataDIR.Data);
		Assert.Empty(OpenImg("VER2", 2, 1, 2, "a.dff".PadRight(24, '\0')).DataDIR.Data);
	}

	[Fact]
	public void DirSavedAndLoadedAgainHasTheSameEntries()
	{
		DIR Saved = TwoEntries().DataDIR;
		StreamReader Reader = new StreamReader(new MemoryStream());
		Saved.SaveToStream(ref Reader);
		Stream Data = Reader.BaseStream;
		Data.Position = 0;
		DIR Loaded = new DIR();
		Loaded.LoadFromStream(ref Data);
		// This is 8 bytes of header plus 32 bytes for each of the two entries.
		Assert.Equal(8 + 2 * 32, Data.Length);
		Assert.Equal(Saved.Data, Loaded.Data);
	}

	[Fact]
	public void GxtFindsTextsByKeyInEveryTable()
	{
		GXT Texts = LoadGxt(0x00080004);
		Assert.Equal("Nine digits", Texts.SearchItem("123456789").Data);
		Assert.Equal("Go", Texts.SearchItem("GO").Data);
		Assert.Null(Texts.SearchItem("STOP").Data);
		// With this other version number, the same bytes yield no text.
		Assert.Null(LoadGxt(0x00100004).SearchItem("GO").Data);
	}

	[Fact]
	public void GxtTextCutByTheEndOfTheFileEndsThere()
	{
		GXT Texts = new GXT();
		string FileName = Write(0x00080004, "TABL", 12, "MAIN\0\0\0\0", 24, "TKEY", 8, 0, ~0x1882973C, "TDAT", 3, "Go");
		// The final text has no closing zero byte. Loading must still finish within ten seconds
		// and stop at the end of the file.
		Assert.True(Task.Run(() => Texts.LoadFromFile(FileName)).Wait(10000));
		Assert.Equal("Go", Texts.SearchItem("GO").Data);
	}

	[Fact]
	public void GxtSavedAndLoadedAgainHasTheSameTexts()
	{
		string FileName = Path.GetTempFileName();
		LoadGxt(0x00080004).SaveToFile(FileName);
		GXT Texts = new GXT();
		Texts.LoadFromFile(FileName);
		Assert.Equal("Nine digits", Texts.SearchItem("123456789").Data);
		Assert.Equal("Go", Texts.SearchItem("GO").Data);
	}

	[Fact]
	public void IdeSavedAndLoadedAgainHasTheSameSections()
	{
		string FileName = Write("objs\n1000, car_a, car_a_txd\nend\ncars\n400, landstal\nend\n");
		IDE Saved = new IDE();
		Saved.LoadFromFile(FileName);
		Saved.SaveToFile(FileName);
		// A data line is written back exactly as it was read.
		Assert.Equal("1000, car_a, car_a_txd", File.ReadAllLines(FileName)[1]);
		IDE Loaded = new IDE();
		Loaded.LoadFromFile(FileName);
		Assert.Equal(2, Loaded.Data.Length);
		Assert.Equal("cars", Loaded.Data[1].Name);
		Assert.Equal(Saved.Data[1].Data, Loaded.Data[1].Data);
	}
}
