// Stand-in for ListViewEmbeddedControls.ListViewEx, a published control that no package registry
// serves: a ListView that shows other controls over its cells, with only the members HandlingFile calls.
using System.Drawing;
using System.Windows.Forms;

namespace ListViewEmbeddedControls
{
	public class ListViewEx : ListView
	{
		public void AddEmbeddedControl(Control c, int col, int row)
		{
			Rectangle Cell = this.GetItemRect(row);
			int Left = Cell.Left;
			for(int i=0; i < col; i++) Left += this.Columns[i].Width;
			c.Bounds = new Rectangle(Left, Cell.Top, this.Columns[col].Width, Cell.Height);
			this.Controls.Add(c);
		}

		public void RemoveEmbeddedControl(Control c)
		{
			this.Controls.Remove(c);
		}
	}
}
