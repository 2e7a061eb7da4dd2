/*
 * Builds the contents of one dictionary tab: a search panel and an article view that share one
 * TechDict. CustomTab creates or loads the dictionary, adds the ShowArt view hidden at Controls[0]
 * with the FindPanel after it, and clears its saved flag whenever the dictionary raises
 * dictchange. FindPanel turns its text box, case check box and two drop-down lists into a
 * findwords query. A click on a result hides the panel and shows that word in the view. The panel
 * also follows sphere removals and renames from the dictionary to keep its own sphere selection
 * current.
 */
using System; 
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GetSphListModule;
using HelpModule;
using techdictmodule;

namespace MainWindowPanels
{
	public class FindPanel : Panel
	{
		internal ListBox Findres;
		/// <summary>
		/// Sphere names picked in the sphere dialog; they act as a filter only while sphtype is on
		/// its third entry.
		/// </summary>
		internal List<string> selectedsph;
		internal ShowArt @out;
		internal TechDict d;
		internal TextBox FindTextBox;
		internal CheckBox noreg;
		internal ComboBox enttype;
		internal ComboBox sphtype;
		internal Button FndBtn;
		internal int entrytype;
		internal bool nosph;
		internal bool ignorreg;
		
		/// <summary>
		/// Removes only the first matching entry, and a name that is not selected is ignored.
		/// </summary>
		internal void sphremoved(string sph)
		{
			if (selectedsph.Contains(sph)) selectedsph.Remove(sph);
		}
		
		/// <summary>
		/// Replaces the first occurrence of the old name in place, so its position in the list is
		/// kept.
		/// </summary>
		internal void sphrenamed(string oldsph, string newsph)
		{
			int x = selectedsph.IndexOf(oldsph);
			if (x>-1) selectedsph[x] = newsph;
		}
		
		/// <summary>
		/// Builds the sphere filter, then chooses the findwords arguments from the two lists.
		/// enttype entry 0 searches with EngOrRusStart and any other entry with ExpandedEntry.
		/// sphtype entry 1 passes true as the fourth argument, while entries 0 and 2 pass false.
		/// </summary>
		internal void findbtnhandler(System.Object sender, EventArgs e)
		{
			string[] sph=null;
			if (selectedsph.Count != 0 && sphtype.SelectedIndex == 2)
			{
				sph = selectedsph.ToArray();
			}
			else
			{
				// Resizing a null array reference to 0 creates an empty array, so findwords never
				// gets null here. For example, with sphtype on entry 2 but nothing chosen, the
				// filter is empty.
				System.Array.Resize<string>(ref sph,0);
			}
			int type = sphtype.SelectedIndex;
			switch (type)
			{
				case 0:
				case 2:
					if (enttype.SelectedIndex == 0) Findres.DataSource = d.findwords(FindTextBox.Text,TechDict.findtype.EngOrRusStart,sph,false,noreg.Checked); else Findres.DataSource = d.findwords(FindTextBox.Text,TechDict.findtype.ExpandedEntry,sph,false,noreg.Checked);
					break;
				case 1:
					if (enttype.SelectedIndex == 0) Findres.DataSource = d.findwords(FindTextBox.Text,TechDict.findtype.EngOrRusStart,sph,true,noreg.Checked); else Findres.DataSource = d.findwords(FindTextBox.Text,TechDict.findtype.ExpandedEntry,sph,true,noreg.Checked);
					break;
			}
		}
		
		internal void sphlistbtnhandler(System.Object sender, EventArgs e)
		{
			// The dialog gets every sphere of the dictionary and the current selection. On OK its
			// Res list replaces selectedsph, and the rename and removal handlers then work on that
			// list.
			using var f = new GetSphListModule.Form1(d.getspheres().ToList(), selectedsph);
			if (f.ShowDialog() == DialogResult.OK)
			{
				selectedsph = f.Res;
			}
		}
		
		/// <summary>
		/// Only a click that lands on an item does anything. Parent.Controls[0] is the ShowArt that
		/// CustomTab adds first, so the order of the Controls.Add calls there matters.
		/// </summary>
		internal void listclick(System.Object sender, MouseEventArgs e)
		{
			if (Findres.IndexFromPoint(e.Location) != -1)
			{
				Hide();
				@out.showword(Convert.ToString(Findres.Items[Findres.IndexFromPoint(e.Location)]));
				Parent.Controls[0].Show();
			}
		}
		
		/// <summary>
		/// Sizes derive from the fixed 704 x 544 set here, and anchors then carry them along. The
		/// text box gets 704 - 520 = 184 pixels, the sphere button 704 - 590 = 114, and the result
		/// list 704 by 544 - 50 = 494.
		/// </summary>
		internal FindPanel(TechDict d, ShowArt @out)
		{
			selectedsph = new List<string>();
			d.sphremoved+= this.sphremoved;
			d.sphrenamed+= this.sphrenamed;
			var f = new Font("Times New Roman",12f);
			this.@out = @out;
			this.d = d;
			BorderStyle = BorderStyle.Fixed3D;
			Size = new Size(704,544);
			this.Dock = DockStyle.Fill;
			FindTextBox = new TextBox();
			FindTextBox.Location = new Point(10,10);
			FindTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;
			FindTextBox.Width = Width-520;
			FindTextBox.Font = f;
			noreg = new CheckBox();
			noreg.Location = new Point(220,8);
			noreg.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			var l = new Label();
			l.Text = "Игнор. регистр";
			l.Location = new Point(206,27);
			l.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Controls.Add(l);
			enttype = new ComboBox();
			enttype.DropDownStyle = ComboBoxStyle.DropDownList;
			enttype.DataSource = new string[] {"Начинается на","Просто содержится"};
			enttype.Location = new Point(310,25);
			enttype.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			Controls.Add(enttype);
			var y = new Label();
			y.Text = "Тип вхождения слова";
			y.AutoSize = true;
			y.Location = new Point(310,5);
			y.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Controls.Add(y);
			sphtype = new ComboBox();
			sphtype.DataSource = new string[] {"Любые","Нет сферы примен.","Свой список"};
			sphtype.DropDownStyle = ComboBoxStyle.DropDownList;
			sphtype.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			sphtype.Location = new Point(440,25);
			Controls.Add(sphtype);
			var q = new Label();
			q.Text = "Какие сферы применения";
			q.AutoSize = true;
			q.Location = new Point(440,5);
			q.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Controls.Add(q);
			FndBtn = new Button();
			FndBtn.Text = "Поиск";
			FndBtn.Location = new Point(590,27);
			FndBtn.Click+= this.findbtnhandler;
			FndBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			var w = new Button();
			w.Text = "Выбрать сферы";
			w.Location = new Point(580,1);
			w.Width = Width-590;
			w.Click+= this.sphlistbtnhandler;
			w.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Controls.Add(w);
			Findres = new ListBox();
			Findres.Font = f;
			Findres.Sorted = true;
			Findres.Location = new Point(0,50);
			Findres.Width = Width;
			Findres.Left = 0;
			Findres.Top = 50;
			Findres.Size = new Size(Width,Height-50);
			Findres.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			Findres.MouseClick+= this.listclick;
			Controls.AddRange(new Control[] {FindTextBox,noreg,FndBtn,Findres});
			// Its own binding context fills the bound lists at once; Mono gives none to a panel
			// inside a tab page, which would leave enttype and sphtype empty.
			BindingContext = new BindingContext();
			
		}
		
		/// <summary>
		/// Leaves every field at its default, so selectedsph and d are null on such an instance.
		/// </summary>
		protected internal FindPanel()
		{
		}
	}
	
	public class CustomTab : TabPage
	{
		public TechDict d;
		/// <summary>
		/// True when the dictionary was read from a file.
		/// </summary>
		public bool load;
		/// <summary>
		/// Set to false by any dictchange, and set to true by loading or by the main form's save
		/// handlers.
		/// </summary>
		public bool saved;
		/// <summary>
		/// Empty until a file is loaded or saved; while it is empty, Save asks for a file.
		/// </summary>
		public string path = "";
		
		public void dictchange()
		{
			saved = false;
		}
		
		public CustomTab(bool Load, string Path="")
		{
			d = new TechDict();
			load = Load;
			if (Load)
			{
				saved = true;
				d.load(Path);
				path = Path;
				// A name longer than 15 characters shows only its first 14 in the caption, with
				// the full name in the tooltip. A 20-character name shows 14 characters, while one
				// of exactly 15 stays whole.
				if (d.dictname.Length > 15) this.Text = d.dictname.Substring(0,14); else {
				this.Text = d.dictname;
				}
				ToolTipText = d.dictname;
			}
			else
			{
				path = "";
				d.dictname = "Безымянный";
				this.Text = d.dictname;
				ToolTipText = d.dictname;
			}
			// Subscribed only after loading and naming, so any dictchange raised during those
			// steps does not clear saved.
			d.dictchange+= dictchange;
			Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			// The panels are laid out for this size. Mono would first squeeze them into a new tab
			// page's 200 x 100 and lose the widths of their anchored controls.
			Size = new Size(704,544);
			// The view is added first and hidden so that it sits at Controls[0], where listclick
			// looks for it; the search panel is what shows at the start.
			var a = new ShowArt(d);
			var f = new FindPanel(d,a);
			Controls.Add(a);
			Controls[0].Hide();
			Controls.Add(f);
		}
		
		public void SetDictName(string name)
		{
			// Uses the same truncation rule as the constructor.
			if (name.Length > 15) this.Text = name.Substring(0,14); else this.Text = name;
			ToolTipText = name;
			d.dictname = name;
		}
		
		protected internal CustomTab()
		{
		}
	}
}
