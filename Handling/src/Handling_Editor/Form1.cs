using System;
using System.IO;
using System.Windows.Forms;
using Handling;

namespace Handling_Editor
{
    public partial class Form1 : Form
    {
        private HandlingFile Handling = new HandlingFile();
        private string FileName;

        public Form1()
        {
            InitializeComponent();
            Handling.Description.LoadFromFile(Path.Combine(Application.StartupPath, "handling_desc.meta"));
            // The settings' groups come from the description alone, so they are made once.
            Handling.GroupsSettings(ref listSettings);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            // Empties the settings of the file opened before, so that none of them is written into the new one.
            listVehicles.Items.Clear();
            Handling.ShowSettings(ref listSettings, ref listVehicles);
            FileName = openFileDialog1.FileName;
            Handling.LoadFromFile(FileName);
            Handling.GroupsName(ref listVehicles);
            Handling.ShowNames(ref listVehicles);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Handling.ShowComponents(ref listSettings);
            Handling.WriteAll(ref listSettings);
            Handling.SaveToFile(FileName);
        }

        private void listVehicles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the edits of the vehicle shown before back, then shows the selected one.
            Handling.ShowComponents(ref listSettings);
            Handling.WriteAll(ref listSettings);
            Handling.ShowSettings(ref listSettings, ref listVehicles);
        }

        private void listSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            Handling.ShowComponents(ref listSettings);
        }
    }
}
