using System;
using System.Drawing;
using System.Windows.Forms;
using techdictmodule;

namespace MainWindowPanels
{
	/// <summary>
	/// The article view of a tab: one term with its article, and the buttons that go back to the
	/// search, edit the term or delete it.
	/// </summary>
	public class ShowArt : Panel
	{
		internal TechDict d;
		internal string word;
		internal Label WordLabel;
		internal TextBox ArtBox;
		internal Button BackBtn;
		internal Button EditBtn;
		internal Button DelBtn;
		
		internal void showword(string word)
		{
			this.word = word;
			var a = d.find(word);
			WordLabel.Text = word;
			ArtBox.Text = ("Определение:\n" + a.define + "\n\nПрименение:\n" + a.use + "\n\nСферы применения: " +
				string.Join(", ", a.spheres) + "\n\nСинонимы: " + a.synonims).Replace("\r\n","\n").Replace("\n",Environment.NewLine);
		}
		
		/// <summary>
		/// The counterpart of FindPanel.listclick: the search panel is Controls[1] of the tab. The
		/// search runs again so that the results follow an edit or a deletion.
		/// </summary>
		internal void backclick(System.Object sender, EventArgs e)
		{
			var f = (Parent.Controls[1] as FindPanel);
			this.Hide();
			f.findbtnhandler(sender, e);
			f.Show();
		}
		
		internal void editclick(System.Object sender, EventArgs e)
		{
			using var f = new EditAddWordForm.Form1(d, true, word);
			if (f.ShowDialog() == DialogResult.OK) showword(f.word);
		}
		
		internal void delclick(System.Object sender, EventArgs e)
		{
			if (MessageBox.Show("Удалить термин \"" + word + "\"?","Удаление термина",MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				d.dellword(word);
				backclick(sender, e);
			}
		}
		
		internal ShowArt(TechDict d)
		{
			this.d = d;
			BorderStyle = BorderStyle.Fixed3D;
			Size = new Size(704,544);
			this.Dock = DockStyle.Fill;
			WordLabel = new Label();
			WordLabel.Font = new Font("Times New Roman",14f,FontStyle.Bold);
			WordLabel.Location = new Point(10,12);
			WordLabel.Size = new Size(Width-280,26);
			WordLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			BackBtn = new Button();
			BackBtn.Text = "Назад";
			BackBtn.Location = new Point(Width-260,12);
			BackBtn.Click+= this.backclick;
			EditBtn = new Button();
			EditBtn.Text = "Изменить";
			EditBtn.Location = new Point(Width-175,12);
			EditBtn.Click+= this.editclick;
			DelBtn = new Button();
			DelBtn.Text = "Удалить";
			DelBtn.Location = new Point(Width-90,12);
			DelBtn.Click+= this.delclick;
			BackBtn.Anchor = EditBtn.Anchor = DelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ArtBox = new TextBox();
			ArtBox.Multiline = true;
			ArtBox.ReadOnly = true;
			ArtBox.ScrollBars = ScrollBars.Vertical;
			ArtBox.Font = new Font("Times New Roman",12f);
			ArtBox.Location = new Point(0,50);
			ArtBox.Size = new Size(Width,Height-50);
			ArtBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			Controls.AddRange(new Control[] {WordLabel,BackBtn,EditBtn,DelBtn,ArtBox});
		}
	}
}
