/*
 * Edits handling data held in a CFG by mirroring it into ListViewEx controls and writing the edits
 * back. After LoadFromFile, GroupsName fills one list's groups with categories so ShowNames can
 * place each name from category 0's first column. GroupsSettings fills another list's groups so
 * ShowSettings can list the selected name's values, one row per column, each tagged with its
 * category, row and column. ShowComponents lays a drop-down over a selected combo row and copies
 * its pick into the row text, sharing that control, its type and its row index with ShowSettings.
 * WriteAll parses each row's tag and stores its text, or the matching combo entry, back into the
 * data for SaveToFile.
 */
using System;
using System.Windows;
using System.Collections;
using System.Windows.Forms;
using ListViewEmbeddedControls;

using GTAFiles;

namespace Handling
{
	///<summary>
	/// The Class contains all Functions for Handling Files
	///</summary>
	public class HandlingFile
	{
		/// <summary>
		/// Name read from the first column of a category 0 row, paired with the category index used
		/// as its list group.
		/// </summary>
		private struct SearchNames
		{
			public string Name;
			public int Group;
		}

		/// <summary>
		/// One source of settings: a category of the data and a row within it, each -1 when not
		/// found.
		/// </summary>
		private struct SearchSettings
		{
			public int Category;
			public int Index;
		}

		/// <summary>
		/// Built from the tag "Category.Position.ID" written in CreateItem.
		/// </summary>
		private struct TagItem
		{
			public int Category;
			public int Position;
			public int ID;
		}

		/// <summary>
		/// Stays null until LoadFromFile, and ShowNames, ShowSettings and WriteAll read it without
		/// a check, so loading must come first.
		/// </summary>
		private CFG Data;
		public HandlingDescription Description = new HandlingDescription();

		/// <summary>
		/// Drop-down embedded in the settings list, its type and the row it covers; ShowSettings
		/// clears all three and ShowComponents replaces them when the selection moves.
		/// </summary>
		private Control ActuelSpecial;
		private string ActualType = "";
		/// <summary>
		/// -1 means no row has a drop-down, so any selected row differs from it.
		/// </summary>
		private int IndexBackup = -1;

		public void LoadFromFile(string FileName)
		{
			Data = new CFG();
			Data.LoadFromFile(FileName);
		}

		public void SaveToFile(string FileName)
		{
			// Without a prior load there is nothing to write, so the call does nothing.
			if(Data == null) return;
			Data.SaveToFile(FileName);
		}

		/// <summary>
		/// Shows the Categories...
		/// </summary>
		/// <param name="List">"Link" to an "valid" ListViewEx</param>
		public void GroupsName(ref ListViewEx List)
		{
			List.Groups.Clear();
			for(int i=0; i<Description.Categorys.Length; i++)
			{
				ListViewGroup Group = new ListViewGroup();
				Group.Header = Description.Categorys[i].Name;
				Group.Name = i.ToString();
				List.Groups.Add(Group);
			}
		}

		/// <summary>
		/// Unlike GroupsName, this takes its groups from Description.Groups; ShowSettings needs
		/// these, because each row's group index comes from its description line.
		/// </summary>
		public void GroupsSettings(ref ListViewEx List)
		{
			List.Groups.Clear();
			for(int i=0; i<Description.Groups.Length; i++)
			{
				ListViewGroup Group = new ListViewGroup();
				Group.Header = Description.Groups[i].Name;
				Group.Name = i.ToString();
				List.Groups.Add(Group);
			}
		}

		private bool CheckType(int Category, int Index, string Type)
		{
			// Types compare case-insensitively, so "float" matches "FLOAT".
			string ThisType = Description.Categorys[Category].Lines[Index].Type;
			if(ThisType.ToUpper() == Type.ToUpper()) return true;
			return false;
		}

		public void ShowNames(ref ListViewEx List)
		{
			List.Items.Clear();
			SearchNames[] SearchedNames = new SearchNames[Data.Data[0].Data.Length];
			int i; // Counter Variable
			for(i=0; i<SearchedNames.Length; i++)
			{
				SearchedNames[i].Name = Data.Data[0].Data[i][0].ToString();
				// A name found in column 1 of no category falls into group 0; GroupsName must have
				// run so that List.Groups has an entry for every index used.
				SearchedNames[i].Group = Data.SearchCategory(SearchedNames[i].Name, 1);
				if(SearchedNames[i].Group == -1) SearchedNames[i].Group = 0;
			}
			for(i=0; i<SearchedNames.Length; i++)
			{
				ListViewItem Item = new ListViewItem();
				Item.Text = SearchedNames[i].Name;
				Item.Group = List.Groups[SearchedNames[i].Group];
				List.Items.Add(Item);
			}
		}

		private string TextFloat(int Category, int Index, int Position)
		{
			if(!CheckType(Category, Index, "FLOAT")) return "";
			// Position picks the row of the category, Index the column within it.
			return Data.Data[Category].Data[Position][Index].ToString();
		}

		private string TextCombo(int Category, int Index, int Position)
		{
			if(!CheckType(Category, Index, "COMBO")) return "";
			// The line ID selects the combo list, which then turns the stored value into display
			// text; a line with no combo gives a blank.
			int ComboIndex = this.Description.SearchCombo(Index);
			if(ComboIndex == -1) return "";
			return this.Description.SearchCombo_Text(ComboIndex, Data.Data[Category].Data[Position][Index].ToString());
		}

		private string TextHex(int Category, int Index, int Position)
		{
			if(!CheckType(Category, Index, "HEX")) return "";
			return "Flags...";
		}

		private ListViewItem CreateItem(ref ListViewEx List, int Category, int Position, int ID)
		{
			// Some Checks...
			if(Description.Categorys.Length <= Category) return null;
			// A line without a description, or without a name, produces no row.
			if(Description.Categorys[Category].Lines.Length <= ID) return null;
			if(Description.Categorys[Category].Lines[ID].Name == null) return null;

			// Now Load it!
			// Allocate memory for item...
			ListViewItem Item = new ListViewItem();

			// Storage of Variables
			Item.Tag = Category.ToString() + "." + Position.ToString() + "." + ID.ToString();
			Item.SubItems.Add(Description.Categorys[Category].Lines[ID].Name);
			// The group index comes from the description, so the list must have been filled by
			// GroupsSettings.
			Item.Group = List.Groups[Description.Categorys[Category].Lines[ID].Group];

			// Add a Value to Item...
			Item.Text = TextFloat(Category, ID, Position);
			if(Item.Text != "") return Item;
			
			Item.Text = TextCombo(Category, ID, Position);
			if(Item.Text != "") return Item;

			// Lines of any other type, such as HEX, and float or combo cells whose text comes out
			// empty, give no row.
			if(Item.Text == "") return null;
			return Item;
		}

		public void ShowSettings(ref ListViewEx List, ref ListViewEx Select)
		{
			// Zeigt die Einstellungen an!

			// Leere die Einstellungen...
			// The drop-down of the vehicle shown before goes with its list, and so does its state.
			if(this.ActuelSpecial != null) List.RemoveEmbeddedControl(this.ActuelSpecial);
			this.ActuelSpecial = null;
			this.ActualType = "";
			this.IndexBackup = -1;
			List.Items.Clear();

			// Abfang von pöhsen...
			if(Select.SelectedItems.Count != 1) return;

			// Variablen...
			string Name = Select.SelectedItems[0].Text;
			// Settings come from two sources: the name's row in category 0, matched on column 0,
			// and its row in whichever category holds it in column 1.
			SearchSettings[] ValueToSearch = new SearchSettings[2];

			ValueToSearch[0].Category = 0; // Vehicles...
			ValueToSearch[0].Index = Data.SearchID(Name, 0, 0);

			// When SearchCategory finds nothing it gives -1, and the loop below skips any source
			// whose category or row is -1.
			ValueToSearch[1].Category = Data.SearchCategory(Name, 1);
			ValueToSearch[1].Index = Data.SearchID(Name, ValueToSearch[1].Category, 1);

			// Nun Laden..:
			for(int i=0; i<ValueToSearch.Length; i++)
			{
				// Wenn Gruppe gefunden wurde
				if(!((ValueToSearch[i].Category == -1) | (ValueToSearch[i].Index == -1)))
				{
					// Durchlaufe jeden Wert...
					for(int p=0; p<Data.Data[ValueToSearch[i].Category].Data[ValueToSearch[i].Index].Count; p++)
					{
						// Erstelle ein Item
						ListViewItem Item = CreateItem(ref List, ValueToSearch[i].Category, ValueToSearch[i].Index, p);
						// Item konnte erstellt werden...
						if(Item != null) List.Items.Add(Item);
					}
				}
			}
		}


		private TagItem ConvertTag(object Tag)
		{
			ArrayList Data = Routines.ToArrayList(Tag.ToString(), ".");
			TagItem TheItem = new TagItem();
			// Example: the tag "2.5.7" gives Category 2, Position 5 (the row) and ID 7 (the column
			// and description line).
			TheItem.Category = Convert.ToInt32(Data[0].ToString());
			TheItem.Position = Convert.ToInt32(Data[1].ToString());
			TheItem.ID = Convert.ToInt32(Data[2].ToString());
			return TheItem;
		}

		private Control CompCombo(object Tag, string Name)
		{
			TagItem Item = ConvertTag(Tag);
			string Type = Description.Categorys[Item.Category].Lines[Item.ID].Type.ToUpper();
			if(Type != "COMBO") return null;

			ComboBox TheComboBox = new ComboBox();
			TheComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			TheComboBox.Font = new System.Drawing.Font("Tahoma", 6);
			
			// The combo list is found from the line ID, and each of its texts becomes an option.
			int Assign = this.Description.SearchCombo(Item.ID);
			for(int i=0; i<this.Description.Combos[Assign].Text.Count; i++)
				TheComboBox.Items.Add(this.Description.Combos[Assign].Text[i].ToString());

			// The row's current text preselects the matching option; with no match, the box starts
			// without a pick.
			int Index = this.Description.SearchCombo_TextIndex(Assign, Name);
			if(Index != -1) TheComboBox.SelectedIndex = Index;

			return TheComboBox;
		}

		private Control CompHex(System.Collections.ArrayList Tag)
		{
			// Here the tag is already split, with [0] the category and [2] the line ID.
			string Type = this.Description.Categorys[Convert.ToInt32(Tag[0].ToString())].Lines[Convert.ToInt32(Tag[2].ToString())].Type.ToUpper();
			if(Type != "HEX") return null;
			
			return new Button();
		}

		public void ShowComponents(ref ListViewEx List)
		{
			// Schreibe den Ersten gleich in die Liste...
			if((this.ActuelSpecial != null) && (this.ActualType == "COMBO"))
			{
				// Hohle Index
				ComboBox Box = (ComboBox) this.ActuelSpecial;
				// A box without a pick leaves the row's text as it is.
				if(Box.SelectedIndex != -1) List.Items[this.IndexBackup].Text = Box.Items[Box.SelectedIndex].ToString();

				// Break: Nicht Neuladen...
				if(Box.Focused) return;
			}

			// Break: Wenn kein Index gewählt ist
			if(List.SelectedItems.Count == 0) return;

			// Break: Interner Index = Externer Index
			if(this.IndexBackup == List.SelectedIndices[0]) return;

			// Lösche Item...
			if(this.ActuelSpecial != null)
			{
				// This is reached only when the selection has moved to another row, so the old
				// drop-down is taken off first.
				List.RemoveEmbeddedControl(this.ActuelSpecial);
			}

			// Reset Variables...
			this.ActuelSpecial = null;
			this.ActualType = "";

			// Setze den Index
			this.IndexBackup = List.SelectedIndices[0];

			// Jetzt diesen mit neuen Werten füllen
			if(this.ActuelSpecial == null)
			{
				// For a row that is not a combo, CompCombo returns null and nothing is embedded;
				// IndexBackup still records the row, so selecting it again does nothing.
				this.ActuelSpecial = this.CompCombo(List.SelectedItems[0].Tag, List.SelectedItems[0].Text);
				this.ActualType = "COMBO";
			}

			// Erstelle das Teil...
			if(this.ActuelSpecial != null)
			{
				// Column 0 holds the value and the name is the added subitem, so the drop-down
				// covers the value cell.
				List.AddEmbeddedControl(this.ActuelSpecial, 0, List.SelectedIndices[0]);
			}
		}

		private void ReadFloat(ListViewItem Item)
		{
			ArrayList Tag = Routines.ToArrayList(Item.Tag.ToString(), ".");
			int Category = System.Convert.ToInt32(Tag[0]);
			int Position = System.Convert.ToInt32(Tag[1]);
			int Index = System.Convert.ToInt32(Tag[2]);
			string Type = this.Description.Categorys[Category].Lines[Index].Type.ToUpper();
			if(Type != "FLOAT") return;
			// Float text is stored as it stands, with no number check.
			this.Data.Data[Category].Data[Position][Index] = Item.Text;
		}

		private void ReadCombo(ListViewItem Item)
		{
			TagItem Tag = ConvertTag(Item.Tag);
			string Type = this.Description.Categorys[Tag.Category].Lines[Tag.ID].Type.ToUpper();
			if(Type != "COMBO") return;
			int Index = Description.SearchCombo(Tag.ID);
			// The display text is mapped back to the raw entry stored in the data.
			string Value = Description.SearchCombo_Entry(Index, Item.Text);
			this.Data.Data[Tag.Category].Data[Tag.Position][Tag.ID] = Value;
		}

		private void ReadItem(ListViewItem Item)
		{
			// Each reader checks the line type, so at most one of them writes for a given row.
			ReadFloat(Item);
			ReadCombo(Item);
		}

		public void WriteAll(ref ListViewEx List)
		{
			// Every row's tag points back to its cell, so the whole list is written into the data,
			// ready for SaveToFile.
			foreach(ListViewItem TheItem in List.Items) ReadItem(TheItem);
		}
	}
}
