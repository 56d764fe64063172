/*
 * Drives the vehicle and settings lists the way the editor's form does. It loads the shipped
 * description and a five-line handling file, then selects vehicles and settings, edits values,
 * picks from drop-downs and saves.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Handling;
using ListViewEmbeddedControls;
using Xunit;

// Joins HandlingFile and the two ListViewEx lists as the editor's form does, with the shipped handling_desc.meta.
public class HandlingEditorTests : IDisposable
{
	HandlingFile Handling = new HandlingFile();
	ListViewEx Vehicles = new ListViewEx();
	ListViewEx Settings = new ListViewEx();
	string FileName = Path.GetTempFileName();

	public HandlingEditorTests()
	{
		// The '%' and '!' rows add second rows to SPEEDER and PCJ600.
		File.WriteAllLines(FileName, new string[] {
			"; vehicles",
			"LANDSTAL 1700.0 5008.3 2.5 0.0 0.0 -0.35 85 0.75 0.85 0.5 5 160.0 25.0 20.0 4 D 6.5 0.5 0 35.0 1.6 0.1 0.0 0.35 -0.2 0.5 0.3 0.44 0.35 25000 20002000 500002 0 1 1",
			"SPEEDER 1800.0 4000.0 0.2 0.0 0.0 -0.1 75 0.4 0.8 0.5 4 190.0 35.0 5.0 R P 0.02 0.1 0 24.0 1.0 3.0 0.0 0.3 -0.1 0.5 0.0 0.0 0.7 35000 8000000 0 0 1 0",
			"PCJ600 500.0",
			"% SPEEDER 0.7 2.0 -0.5 3.0 3.0 0.1 0.8 0.95 0.7 0.9 0.96 0.9 0.99 1.5",
			"! PCJ600 0.5 3.0 0.5 5.0 45.0 38.0 1.0 0.98 0.05 -0.25 35.0 -20.0 0.0 0.92 0.9" });
		Vehicles.MultiSelect = Settings.MultiSelect = false;
		// Gives both lists window handles, as a shown form would.
		Vehicles.CreateControl();
		Settings.CreateControl();
		// Value comes first, so each setting's name sits in sub-item 1.
		Settings.Columns.Add("Value", 100);
		Settings.Columns.Add("Setting", 200);
		Handling.Description.LoadFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "handling_desc.meta"));
		Handling.GroupsSettings(ref Settings);
		Handling.LoadFromFile(FileName);
		Handling.GroupsName(ref Vehicles);
		Handling.ShowNames(ref Vehicles);
	}

	public void Dispose()
	{
		File.Delete(FileName);
	}

	/// <summary>
	/// Same order as the form's handler: write back the vehicle shown before, then show the chosen
	/// one.
	/// </summary>
	void SelectVehicle(int Index)
	{
		Vehicles.Items[Index].Selected = true;
		Handling.ShowComponents(ref Settings);
		Handling.WriteAll(ref Settings);
		Handling.ShowSettings(ref Settings, ref Vehicles);
	}

	/// <summary>
	/// Selects the row whose name matches, as a user click would, and returns null if no row has
	/// that name.
	/// </summary>
	ListViewItem SelectSetting(string Name)
	{
		foreach(ListViewItem Item in Settings.Items)
		{
			if(Item.SubItems[1].Text != Name) continue;
			Item.Selected = true;
			Handling.ShowComponents(ref Settings);
			return Item;
		}
		return null;
	}

	[Fact]
	public void OpenShowsEachVehicleInItsCategoryGroup()
	{
		Assert.Equal(3, Vehicles.Items.Count);
		Assert.Equal("LANDSTAL Cars", Vehicles.Items[0].Text + " " + Vehicles.Items[0].Group.Header);
		// Each vehicle is grouped under the category its line falls in, according to the
		// description.
		Assert.Equal("SPEEDER Boats", Vehicles.Items[1].Text + " " + Vehicles.Items[1].Group.Header);
		Assert.Equal("PCJ600 Bikes", Vehicles.Items[2].Text + " " + Vehicles.Items[2].Group.Header);
	}

	[Fact]
	public void SelectingShowsValuesAndComboTextsOfBothRows()
	{
		SelectVehicle(1);
		Assert.Equal("1800.0", SelectSetting("Mass").Text);
		ListViewItem DriveType = SelectSetting("Drive type");
		Assert.Equal("Rear", DriveType.Text);
		Assert.Equal("Engine", DriveType.Group.Header);
		// This value comes from SPEEDER's '%' row, not its main line.
		Assert.Equal("1.5", SelectSetting("Look left/right behind camera height").Text);
		Assert.Null(SelectSetting("Model flags"));
		Assert.Null(SelectSetting("Name"));
	}

	[Fact]
	public void ADropDownWithoutAPickLeavesItsRowAsItIs()
	{
		SelectVehicle(0);
		ListViewItem DriveType = SelectSetting("Drive type");
		SelectSetting("Mass");
		DriveType.Text = "Any";
		SelectSetting("Drive type");
		SelectSetting("Mass");
		Assert.Equal("Any", DriveType.Text);
	}

	[Fact]
	public void EditsSurviveSwitchingVehiclesAndAreSaved()
	{
		// Saving a file with no data writes nothing.
		new HandlingFile().SaveToFile(FileName + ".none");
		Assert.False(File.Exists(FileName + ".none"));

		SelectVehicle(0);
		SelectSetting("Mass").Text = "2222.5";
		SelectSetting("Drive type");
		// LANDSTAL's field 15 is "4", which is shown as "4WD". Picking index 0 later saves "F".
		ComboBox Box = (ComboBox) Assert.Single(Settings.Controls);
		Assert.Equal("4WD", Box.Text);
		Box.SelectedIndex = 0;
		SelectVehicle(1);
		// Switching vehicles removes the open drop-down.
		Assert.Empty(Settings.Controls);

		// The same row of the next vehicle opens its own drop-down, and the old pick stays out of it.
		SelectSetting("Drive type");
		Assert.Equal("Rear", ((ComboBox) Assert.Single(Settings.Controls)).Text);
		Handling.ShowComponents(ref Settings);
		Handling.WriteAll(ref Settings);
		Handling.SaveToFile(FileName);

		string[] Lines = File.ReadAllLines(FileName);
		// The ';' line is not written back, so LANDSTAL becomes the first line.
		Assert.StartsWith("LANDSTAL 2222.5 5008.3 ", Lines[0]);
		Assert.Equal("F", Lines[0].Split(' ')[15]);
		Assert.Equal("R", Lines[1].Split(' ')[15]);
	}
}
