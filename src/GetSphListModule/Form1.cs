/*
 * Resizable dialog listing the given spheres as checkboxes, with those in selected pre-checked. OK
 * copies the checked ones into Res in list order; Cancel leaves Res null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GetSphListModule
{
	public class Form1 : Form
	{
		internal CheckedListBox SphList;
		internal Button OkBtn;
		internal Button CancelBtn;
		public List<string> Res;
		
		internal void InitializeComponent()
		{
			SphList = new CheckedListBox();
			OkBtn = new Button();
			CancelBtn = new Button();
			SphList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			SphList.CheckOnClick = true;
			SphList.Location = new Point(0,0);
			SphList.Size = new Size(320,300);
			OkBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			OkBtn.Text = "OK";
			OkBtn.Location = new Point(154,308);
			OkBtn.Click+= OkBtn_Click;
			CancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			CancelBtn.Text = "Отмена";
			CancelBtn.Location = new Point(235,308);
			CancelBtn.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] {SphList,OkBtn,CancelBtn});
			this.CancelButton = CancelBtn;
			this.ClientSize = new Size(320,340);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Выбор сфер применения";
		}
		
		public Form1(List<string> spheres, List<string> selected)
		{
			InitializeComponent();
			foreach (var s in spheres) SphList.Items.Add(s, selected.Contains(s));
		}
		
		internal void OkBtn_Click(System.Object sender, EventArgs e)
		{
			Res = SphList.CheckedItems.Cast<string>().ToList();
			this.DialogResult = DialogResult.OK;
		}
	}
}
