/*
 * Loads description lines from a temporary file. It checks how they are sorted into groups,
 * category lines and combos, and how combo lookups match.
 */
using System.IO;
using Handling;
using Xunit;

public class HandlingDescriptionTests
{
	static HandlingDescription Load(params string[] Lines)
	{
		string FileName = Path.GetTempFileName();
		File.WriteAllLines(FileName, Lines);
		HandlingDescription Description = new HandlingDescription();
		Description.LoadFromFile(FileName);
		File.Delete(FileName);
		return Description;
	}

	[Fact]
	public void LinesGoToTheirGroupCategoryAndCombo()
	{
		// '#' lines are skipped, and groups are placed by their number rather than their order.
		// IDs must match a category exactly, with case counted. Category lines are placed by their
		// second field, so the missing number 1 stays null. A combo takes pairs of entries and
		// then texts, dropping the odd trailing field.
		HandlingDescription Description = Load(
			"# CAR,1,0,FLOAT,a comment line",
			"GROUP,1,Engine",
			"GROUP,0,Body",
			"CATEGORY,0,CAR,Cars",
			"car,1,0,FLOAT,no sub-line: the ID differs in case",
			"CAR,2,1,COMBO,Drive type",
			"CAR,0,0,string,Name",
			"BOAT,1,0,FLOAT,no sub-line: no such category",
			"COMBO,CAR,2,F,R,Front,Rear,odd field");
		Assert.Equal("Body", Description.Groups[0].Name);
		Assert.Equal("Engine", Description.Groups[1].Name);
		HandlingDescription.DescID[] Lines = Description.Categorys[0].Lines;
		Assert.Equal(3, Lines.Length);
		Assert.Equal("Name", Lines[0].Name);
		Assert.Null(Lines[1].Name);
		Assert.Equal("COMBO 1 Drive type", Lines[2].Type + " " + Lines[2].Group + " " + Lines[2].Name);
		Assert.Equal(new object[] { "F", "R" }, Description.Combos[0].Entry.ToArray());
		Assert.Equal(new object[] { "Front", "Rear" }, Description.Combos[0].Text.ToArray());
	}

	[Fact]
	public void ComboSearchesMapEntriesAndTextsIgnoringCase()
	{
		HandlingDescription Description = Load("COMBO,CAR,15,F,R,Front,Rear", "COMBO,CAR,19,0,1,Off,On");
		// Combos are found by their number and give -1 when absent. Entry and text lookups ignore
		// case, and any miss gives an empty string.
		Assert.Equal(1, Description.SearchCombo(19));
		Assert.Equal(-1, Description.SearchCombo(3));
		Assert.Equal("Rear", Description.SearchCombo_Text(0, "r"));
		Assert.Equal("F", Description.SearchCombo_Entry(0, "FRONT"));
		Assert.Equal(1, Description.SearchCombo_TextIndex(1, "on"));
		Assert.Equal("", Description.SearchCombo_Entry(-1, "Front"));
		Assert.Equal("", Description.SearchCombo_Text(0, "4"));
	}
}
