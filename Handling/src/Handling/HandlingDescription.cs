using System;
using System.Collections;		//gemacht damit ArrayList aufgelöst wird

namespace Handling
{
    /// <summary>
    /// Descript the Handling.meta file, which is included in the game-engine
    /// </summary>
    public class HandlingDescription
    {
        /// <summary>
        /// The categorys in the metafile.
        /// </summary>
        public DescCategory[] Categorys = new DescCategory[0];
        /// <summary>
        /// The Groups in the metafile.
        /// </summary>
        public DescGroup[] Groups = new DescGroup[0];
        /// <summary>
        /// The Combos in the metafile.
        /// </summary>
        public DescCombo[] Combos = new DescCombo[0];
        /// <summary>
        /// The Hex in the metafile.
        /// </summary>
        public DescHex[] Hex = new DescHex[0];
        /// <summary>
        /// One Category of the handling description. where the ID is important for the Combos and so on.
        /// </summary>
        public struct DescCategory
        {
            /// <summary>
            /// The Name of the group
            /// </summary>
            public string ID;
            /// <summary>
            /// The Description name of the group
            /// </summary>
            public string Name;
            /// <summary>
            /// The lines in a category.
            /// </summary>
            public DescID[] Lines;
        }
        /// <summary>
        /// One Combo of the handling description, mapping file entries to shown texts.
        /// </summary>
        public struct DescCombo
        {
            /// <summary>The Entry is Handling file shown. The int16 - type is shown in the rest with an eoln</summary>
            public ArrayList Entry;
            /// <summary>The Text is shown in the text box of the handling editor.</summary>
            public ArrayList Text;
            /// <summary>The category name in which is is.</summary>
            public string Category;
            /// <summary>The ID of the Combo</summary>
            public int ID;

        }
        /// <summary>
        /// One Group of the handling description.
        /// </summary>
        public struct DescGroup
        {
            /// <summary>The Name of the group.</summary>
            public string Name;
        }
        /// <summary>
        /// One Hex-list of the handling description.
        /// </summary>
        public struct DescHex
        {
            /// <summary>The Bit-/Int16-List for the hex-list.</summary>
            public ArrayList Bit;

        }
        /// <summary>
        /// Line in one category shows a new value in the handling file.
        /// </summary>
        public struct DescID
        {
            /// <summary>
            /// The type: Float / int16 / string / vector / colour / Hex / rating / Combo 
            /// </summary>
            public string Type;
            /// <summary>
            /// The ID of the Group.
            /// </summary>
            public int Group;
            /// <summary>
            /// the Description name of the value
            /// </summary>
            public string Name;
        }
        private Boolean LineCombo(ArrayList Line)
        {
            if (Line[0].ToString().ToUpper() != "COMBO"){ return false; }
            Array.Resize(ref Combos,Combos.Length + 1);
            Int32 C = Combos.Length - 1;
            Combos[C].Entry = new ArrayList();
            Combos[C].Text = new ArrayList();
            Combos[C].Category = Line[1].ToString();
            Combos[C].ID = Convert.ToInt32(Line[2].ToString());
            // The fields after the ID are split in half: the first half holds the file entries and
            // the second half the shown texts, paired by position. For example, 7 fields give
            // (7-3)/2 = 2 rows: Entry = Line[3], Line[4] and Text = Line[5], Line[6]. If the
            // number of remaining fields is odd, the last field is dropped.
            for (int i = 0; i <= (Line.Count - 3)/2 - 1; i++)
            {
                Combos[C].Entry.Add(Line[3 + i]);
                Combos[C].Text.Add(Line[3 + i + (Line.Count - 3) / 2]);
            }
            return true;
        }
        private Boolean LineHex(ArrayList Line)
        {
            if (Line[0].ToString().ToUpper() != "HEX") { return false; }
            return true;
        }

        private bool LineGroup(ArrayList Line)
        {
            if (Line[0].ToString().ToUpper() != "GROUP") { return false; }
            Int32 GroupNumber = Convert.ToInt32(Line[1].ToString());
            // The group number is the array index, and the array only grows. Missing numbers keep
            // a null Name, and a repeated number overwrites the earlier name.
            if (Groups.Length < GroupNumber + 1) { Array.Resize(ref Groups,GroupNumber + 1); }
            Groups[GroupNumber].Name = Line[2].ToString();
            return true;
        }

        private bool LineCategory(ArrayList Line)
        {
            if (Line[0].ToString().ToUpper() != "CATEGORY") { return false; }
            Int32 CategoryNumber = Convert.ToInt32(Line[1].ToString());
            // Lines stays null until a sub-category line for this category arrives.
            if (Categorys.Length < CategoryNumber + 1) { Array.Resize(ref Categorys, CategoryNumber + 1); }
            Categorys[CategoryNumber].ID = Line[2].ToString();
            Categorys[CategoryNumber].Name = Line[3].ToString();
            return true;
        }
        private Boolean LineSubCategory(ArrayList Line)
        {
            Int32 CategoryNumber = -1;
            for (int i = 0; i < Categorys.Length; i++)
            {
                // This compare is case-sensitive, unlike the keyword checks. If two categories
                // share an ID, the later one gets the line.
                if (Line[0].ToString() == Categorys[i].ID) { CategoryNumber = i;}
            }
            if (CategoryNumber == -1){ return false;}

            Int32 SubLine = Convert.ToInt32(Line[1].ToString());

            if (Categorys[CategoryNumber].Lines == null) { Categorys[CategoryNumber].Lines = new DescID[0]; }
            // The sub-line number is the array index. Skipped numbers stay as default entries with
            // null Type and Name.
            if (Categorys[CategoryNumber].Lines.Length < SubLine + 1) { Array.Resize(ref Categorys[CategoryNumber].Lines, SubLine + 1);}
            Categorys[CategoryNumber].Lines[SubLine].Group = Convert.ToInt32(Line[2].ToString());
            Categorys[CategoryNumber].Lines[SubLine].Type = Line[3].ToString();
            Categorys[CategoryNumber].Lines[SubLine].Name = Line[4].ToString();
            return true;
        }
        /// <summary>
        /// loads the handling_desc.meta file
        /// </summary>
        /// <param name="FileName">The File-Name with relative or absolut path.</param>
        public void LoadFromFile(string FileName)
        {
            // OpenOrCreate creates an empty file when the name does not exist, so loading then
            // adds nothing.
            System.IO.Stream fInput = new System.IO.FileStream(FileName, System.IO.FileMode.OpenOrCreate);
            System.IO.StreamReader SR = new System.IO.StreamReader(fInput);
            while (!SR.EndOfStream)
            {
                ArrayList Line = GTAFiles.Routines.ToArrayList(SR.ReadLine(), ",");
                // Lines that the splitter returns as null are skipped before any keyword check.
                if (Line == null){ continue;}
                if (LineCombo(Line)) { continue; }
                if (LineHex(Line)) { continue; }
                if (LineGroup(Line)) { continue; }
                if (LineCategory(Line)) { continue; }
                // Runs only when no keyword matched, so a category whose ID equals a keyword (in
                // any case) never receives its lines. Lines that match nothing are dropped without
                // notice.
                LineSubCategory(Line);
            }
            SR.Close();
            fInput.Close();
        }



        /// <summary>
        /// Searchs the ID from a Combo
        /// </summary>
        /// <param name="ID">The Combo-ID</param>
        public int SearchCombo(int ID)
        {
            // Returns the position in Combos, not the ID. The other SearchCombo_ methods take this
            // position. With duplicate IDs the first one wins, and -1 means no combo has this ID.
            for (int i = 0; i < Combos.Length; i++)
            {
                if (ID == Combos[i].ID) { return i; }
            }
            return -1;
        }
        /// <summary>
        /// Searchs the Entry of one Row of the Combo.
        /// </summary>
        /// <param name="ID">The Combo-ID</param>
        /// <param name="Name">The shown text of the row</param>
        public string SearchCombo_Entry(int ID, string Name)
        {
            // A position outside Combos, including -1 from SearchCombo, gives an empty string.
            if (ID < 0 || ID >= Combos.Length) { return "";}
            for (int i = 0; i < Combos[ID].Text.Count; i++)
            {
                // The match ignores case. The first matching row wins.
                if (Combos[ID].Text[i].ToString().ToUpper() == Name.ToUpper()) { return Combos[ID].Entry[i].ToString(); }
            }
            return "";
        }
        /// <summary>
        /// Searchs the Name of one Row of the Combo.
        /// </summary>
        /// <param name="ID">The Combo-ID</param>
        /// <param name="Entry">The file entry of the row</param>
        public string SearchCombo_Text(int ID, string Entry)
        {
            if (ID < 0 || ID >= Combos.Length) { return ""; }
            for (int i = 0; i < Combos[ID].Entry.Count; i++)
            {
                // The match ignores case. An unknown entry gives an empty string.
                if (Combos[ID].Entry[i].ToString().ToUpper() == Entry.ToUpper()) { return Combos[ID].Text[i].ToString(); }
            }
            return "";
        }
        /// <summary>
        /// Searchs the ID of one Row of the Combo.
        /// </summary>
        /// <param name="ID">The combo ID</param>
        /// <param name="Text">The shown text of the row</param>
        public int SearchCombo_TextIndex(int ID, string Text)
        {
            if (ID < 0 || ID >= Combos.Length) { return -1; }
            for (int i = 0; i < Combos[ID].Text.Count; i++)
            {
                // The returned row position also indexes Entry, because both lists are filled in
                // pairs.
                if (Combos[ID].Text[i].ToString().ToUpper() == Text.ToUpper()) { return i; }
            }
            return -1;
        }

    }
}
