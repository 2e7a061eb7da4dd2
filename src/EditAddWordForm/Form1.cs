/*
 * Dialog for adding a term to a TechDict or editing one, chosen by the edit flag. The constructor
 * builds the controls first. It then fills them from find(word) when editing, or from an empty
 * article when adding, and checks each dictionary sphere that the article already has. On Save the
 * term is checked, the boxes become a new article whose line breaks are stored as perenos, and the
 * dictionary is updated. After that, word holds the saved term and DialogResult becomes OK, which
 * closes the modal dialog. Cancel only closes it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using techdictmodule;

namespace EditAddWordForm
{
	public class Form1 : Form
	{
		internal TechDict d;
		internal bool edit;
		internal string word;
		internal TextBox WordBox;
		internal TextBox DefineBox;
		internal TextBox UseBox;
		internal TextBox SynBox;
		internal CheckedListBox SphList;
		internal Button SaveBtn;
		internal Button CancelBtn;
		
		/// <summary>
		/// Puts a caption label and, 18 pixels below it, a 480-wide box. A height above 20 makes
		/// the box multiline with a vertical scroll bar, so the 90-high boxes take several lines
		/// and the 20-high ones stay single-line.
		/// </summary>
		internal TextBox AddField(string caption, int top, int height)
		{
			var l = new Label();
			l.Text = caption;
			l.AutoSize = true;
			l.Location = new Point(10,top);
			var b = new TextBox();
			b.Multiline = height > 20;
			b.ScrollBars = b.Multiline ? ScrollBars.Vertical : ScrollBars.None;
			b.Location = new Point(10,top+18);
			b.Size = new Size(480,height);
			this.Controls.Add(l);
			this.Controls.Add(b);
			return b;
		}
		
		internal void InitializeComponent()
		{
			WordBox = AddField("Термин",8,20);
			DefineBox = AddField("Определение",54,90);
			UseBox = AddField("Применение",170,90);
			SynBox = AddField("Синонимы",286,20);
			var l = new Label();
			l.Text = "Сферы применения";
			l.AutoSize = true;
			l.Location = new Point(10,332);
			SphList = new CheckedListBox();
			SphList.CheckOnClick = true;
			SphList.Location = new Point(10,350);
			SphList.Size = new Size(480,100);
			SaveBtn = new Button();
			SaveBtn.Text = "Сохранить";
			SaveBtn.Location = new Point(330,460);
			SaveBtn.Click+= SaveBtn_Click;
			CancelBtn = new Button();
			CancelBtn.Text = "Отмена";
			CancelBtn.Location = new Point(415,460);
			CancelBtn.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] {l,SphList,SaveBtn,CancelBtn});
			this.CancelButton = CancelBtn;
			this.ClientSize = new Size(500,494);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}
		
		public Form1(TechDict d, bool edit, string word)
		{
			InitializeComponent();
			this.d = d;
			this.edit = edit;
			this.word = word;
			this.Text = edit ? "Изменить термин" : "Добавить термин";
			// For an add, the word argument is still shown in the term box. Only an edit looks the
			// article up.
			var art = edit ? d.find(word) : new article();
			WordBox.Text = word;
			// Stored breaks come back from find as \r\n; turning them into Environment.NewLine
			// lets the multiline box show them as separate lines.
			DefineBox.Text = art.define.Replace("\r\n",Environment.NewLine);
			UseBox.Text = art.use.Replace("\r\n",Environment.NewLine);
			SynBox.Text = art.synonims;
			foreach (var s in d.getspheres()) SphList.Items.Add(s, art.spheres.Contains(s));
		}
		
		/// <summary>
		/// Each line break, typed or as find() gives it, becomes one perenos.
		/// </summary>
		internal static string ToPerenos(string s)
		{
			return Regex.Replace(s, "\r\n|\r|\n", char.ToString(techdictmodule.techdictmodule.perenos));
		}
		
		internal void SaveBtn_Click(System.Object sender, EventArgs e)
		{
			var w = WordBox.Text;
			if (w.Trim(new char[] {' '}).Length == 0 || !techdictmodule.techdictmodule.IsStringCorrect(w))
			{
				MessageBox.Show("Термин не может быть пустой строкой(содержать только пробелы),или включать служебные ASCII символы","Ошибочка....",MessageBoxButtons.OK);
				return;
			}
			// A term already in the dictionary is refused unless it is the edited term keeping its
			// own name. Saving Резистор unchanged passes; renaming it to Редуктор does not.
			if ((!edit || w != word) && d.indict(w))
			{
				MessageBox.Show("Такой термин уже есть в словаре","Ошибочка....",MessageBoxButtons.OK);
				return;
			}
			var art = new article();
			art.define = ToPerenos(DefineBox.Text);
			art.use = ToPerenos(UseBox.Text);
			art.synonims = SynBox.Text;
			art.spheres = SphList.CheckedItems.Cast<string>().ToArray();
			// On a rename the old entry is removed before AddWord, so the edit does not leave both
			// names in the dictionary.
			if (edit && w != word) d.dellword(word);
			d.AddWord(w, art);
			// The caller reads word after ShowDialog returns OK, to show the term under its
			// possibly new name.
			word = w;
			this.DialogResult = DialogResult.OK;
		}
	}
}
