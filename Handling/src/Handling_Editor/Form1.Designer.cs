namespace Handling_Editor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listVehicles = new ListViewEmbeddedControls.ListViewEx();
            this.columnVehicle = new System.Windows.Forms.ColumnHeader();
            this.listSettings = new ListViewEmbeddedControls.ListViewEx();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.columnSetting = new System.Windows.Forms.ColumnHeader();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(624, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // listVehicles
            // 
            this.listVehicles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnVehicle});
            this.listVehicles.Dock = System.Windows.Forms.DockStyle.Left;
            this.listVehicles.FullRowSelect = true;
            this.listVehicles.HideSelection = false;
            this.listVehicles.MultiSelect = false;
            this.listVehicles.Name = "listVehicles";
            this.listVehicles.Size = new System.Drawing.Size(200, 418);
            this.listVehicles.TabIndex = 1;
            this.listVehicles.View = System.Windows.Forms.View.Details;
            this.listVehicles.SelectedIndexChanged += new System.EventHandler(this.listVehicles_SelectedIndexChanged);
            // 
            // columnVehicle
            // 
            this.columnVehicle.Text = "Vehicle";
            this.columnVehicle.Width = 170;
            // 
            // listSettings
            // 
            this.listSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnValue,
            this.columnSetting});
            this.listSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listSettings.FullRowSelect = true;
            this.listSettings.HideSelection = false;
            this.listSettings.LabelEdit = true;
            this.listSettings.MultiSelect = false;
            this.listSettings.Name = "listSettings";
            this.listSettings.Size = new System.Drawing.Size(424, 418);
            this.listSettings.TabIndex = 2;
            this.listSettings.View = System.Windows.Forms.View.Details;
            this.listSettings.SelectedIndexChanged += new System.EventHandler(this.listSettings_SelectedIndexChanged);
            // 
            // columnValue
            // 
            this.columnValue.Text = "Value";
            this.columnValue.Width = 100;
            // 
            // columnSetting
            // 
            this.columnSetting.Text = "Setting";
            this.columnSetting.Width = 290;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "handling.cfg";
            this.openFileDialog1.Filter = "handling.cfg|*.cfg|All files|*.*";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.listSettings);
            this.Controls.Add(this.listVehicles);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Handling Editor";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private ListViewEmbeddedControls.ListViewEx listVehicles;
        private System.Windows.Forms.ColumnHeader columnVehicle;
        private ListViewEmbeddedControls.ListViewEx listSettings;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.ColumnHeader columnSetting;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
