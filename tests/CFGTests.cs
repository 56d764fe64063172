/*
 * Writes a small space- and tab-separated config file, checks lookups by row and by prefix
 * category, then saves it and loads it again, comparing every category's rows.
 */
using System.IO;
using GTAFiles;
using Xunit;

public class CFGTests
{
	[Fact]
	public void LoadSearchSaveAndLoadAgain()
	{
		string FileName = Path.GetTempFileName();
		File.WriteAllLines(FileName, new string[] {
			"; name mass",
			"LANDSTAL 1700.0 F",
			"BANSHEE\t1400.0 R",
			"% SPEEDER 0.7",
			"! PCJ600 0.1",
			"$ DODO 0.6",
			"^ LANDSTAL 1" });
		CFG Data = new CFG();
		Data.LoadFromFile(FileName);
		// The ';' line is skipped, so LANDSTAL is row 0 and BANSHEE is row 1; the tab splits
		// fields as a space does.
		Assert.Equal(1, Data.SearchID("BANSHEE", 0, 0));
		Assert.Equal("R", Data.Data[0].Data[1][2]);
		// Each prefixed line forms its own category, numbered 1 to 4 in file order. LANDSTAL is
		// found in category 4 even though it also opens category 0.
		Assert.Equal(1, Data.SearchCategory("SPEEDER", 1));
		Assert.Equal(2, Data.SearchCategory("PCJ600", 1));
		Assert.Equal(3, Data.SearchCategory("DODO", 1));
		Assert.Equal(4, Data.SearchCategory("LANDSTAL", 1));
		Assert.Equal(-1, Data.SearchCategory("INFERNUS", 0));

		Data.SaveToFile(FileName);
		CFG Again = new CFG();
		Again.LoadFromFile(FileName);
		for(int i=0; i < Data.Data.Length; i++)
			Assert.Equal(Data.Data[i].Data, Again.Data[i].Data);
		File.Delete(FileName);
	}
}
