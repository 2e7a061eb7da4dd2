/*
 * Runs the main window of a dictionary editor: a menu bar over a tab control in which each page is
 * a CustomTab holding one TechDict. The File items create or load a dictionary into a new tab and
 * save the selected tab's dictionary, and the Edit items open modal dialogs on that same TechDict.
 * The Edit, Save and Save As items are enabled only while at least one tab exists, and that is
 * what lets their handlers cast SelectedTab without a null check. Closing a tab or the window asks
 * for confirmation and warns about tabs whose saved flag is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MainWindowPanels;
using EditAddWordForm;
using HelpModule;
using GetText;
using SphEditor;
using techdictmodule;

namespace MainForm
{
	public class Form1 : Form
	{		
		internal MenuStrip menuStrip1;
		internal ToolStripMenuItem FileMenuItem;
		internal ToolStripMenuItem LoadMenuItem;
		internal ToolStripMenuItem CreateMenuItem;
		internal ToolStripMenuItem SaveMenuItem;
		internal ToolStripMenuItem SaveAsMenuItem;
		internal ToolStripMenuItem Edit;
		internal ToolStripMenuItem AddWord;
		internal ToolStripMenuItem Spheres;
		internal ToolStripMenuItem RenameDict;
		internal ToolStripMenuItem Info;
		internal ToolStripMenuItem HelpBtn;
		internal ToolStripMenuItem AboutProgram;
		internal TabControl tabControl1;
		
		/// <summary>
		/// Creates every menu field and wires its Click handler, so the constructor must call this
		/// before it touches any of them. The tab control starts at y = 28, just below the 24-pixel
		/// menu strip.
		/// </summary>
		internal void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			menuStrip1 = new MenuStrip();
			FileMenuItem = new ToolStripMenuItem();
			LoadMenuItem = new ToolStripMenuItem();
			CreateMenuItem = new ToolStripMenuItem();
			SaveMenuItem = new ToolStripMenuItem();
			SaveAsMenuItem = new ToolStripMenuItem();
			Edit = new ToolStripMenuItem();
			AddWord = new ToolStripMenuItem();
			Spheres = new ToolStripMenuItem();
			RenameDict = new ToolStripMenuItem();
			Info = new ToolStripMenuItem();
			HelpBtn = new ToolStripMenuItem();
			AboutProgram = new ToolStripMenuItem();
			tabControl1 = new TabControl();
			menuStrip1.SuspendLayout();
			this.SuspendLayout();
			menuStrip1.ImageScalingSize = new Size(18,18);
			menuStrip1.Items.AddRange(new ToolStripItem[] {FileMenuItem,Edit,Info});
			menuStrip1.Location = new Point(0,0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Size = new Size(704,24);
			menuStrip1.TabIndex = 0;
			menuStrip1.Text = "menuStrip1";
			FileMenuItem.DropDownItems.AddRange(new ToolStripItem[] {LoadMenuItem,CreateMenuItem,SaveMenuItem,SaveAsMenuItem});
			FileMenuItem.Name = "FileMenuItem";
			FileMenuItem.Size = new Size(48,20);
			FileMenuItem.Text = "Файл";
			LoadMenuItem.Name = "LoadMenuItem";
			LoadMenuItem.Size = new Size(154,22);
			LoadMenuItem.Text = "Загрузить";
			LoadMenuItem.Click+= LoadMenuItem_Click;
			CreateMenuItem.Name = "CreateMenuItem";
			CreateMenuItem.Size = new Size(154,22);
			CreateMenuItem.Text = "Создать";
			CreateMenuItem.Click+= CreateMenuItem_Click;
			SaveMenuItem.Name = "SaveMenuItem";
			SaveMenuItem.Size = new Size(154,22);
			SaveMenuItem.Text = "Сохранить";
			SaveMenuItem.Click+= SaveMenuItem_Click;
			SaveAsMenuItem.Name = "SaveAsMenuItem";
			SaveAsMenuItem.Size = new Size(154,22);
			SaveAsMenuItem.Text = "Сохранить как";
			SaveAsMenuItem.Click+= SaveAsMenuItem_Click;
			Edit.DropDownItems.AddRange(new ToolStripItem[] {AddWord,Spheres,RenameDict});
			Edit.Name = "Edit";
			Edit.Size = new Size(73,20);
			Edit.Text = "Изменить";
			AddWord.Name = "AddWord";
			AddWord.Size = new Size(209,22);
			AddWord.Text = "Добавить слово";
			AddWord.Click+= AddWord_Click;
			Spheres.Name = "Spheres";
			Spheres.Size = new Size(209,22);
			Spheres.Text = "Области применения";
			Spheres.Click+= Spheres_Click;
			RenameDict.Name = "RenameDict";
			RenameDict.Size = new Size(209,22);
			RenameDict.Text = "Переименовать словарь";
			RenameDict.Click+= RenameDict_Click;
			Info.DropDownItems.AddRange(new ToolStripItem[] {HelpBtn,AboutProgram});
			Info.Name = "Info";
			Info.Size = new Size(51,20);
			Info.Text = "Инфо";
			HelpBtn.Name = "HelpBtn";
			HelpBtn.Size = new Size(149,22);
			HelpBtn.Text = "Справка";
			HelpBtn.Click+= HelpBtn_Click;
			AboutProgram.Name = "AboutProgram";
			AboutProgram.Size = new Size(149,22);
			AboutProgram.Text = "О программе";
			AboutProgram.Click+= AboutProgram_Click;
			tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tabControl1.Location = new Point(0,28);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.ShowToolTips = true;
			tabControl1.Size = new Size(704,544);
			tabControl1.TabIndex = 1;
			tabControl1.MouseDoubleClick+= this.tabControl1_MouseDoubleClick;
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.ClientSize = new Size(704,571);
			this.Controls.Add(tabControl1);
			this.Controls.Add(menuStrip1);
			this.Icon = (Icon)(resources.GetObject("$this.Icon"));
			this.MainMenuStrip = menuStrip1;
			this.MinimumSize = new Size(720,560);
			this.Name = "Form1";
			this.Text = "Словарь";
			this.FormClosing+=this.Form1_FormClosing;
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		public Form1()
		{
			InitializeComponent();
			// Nothing is open at startup, so the items that act on a selected tab begin disabled.
			Edit.Enabled = false;
			SaveMenuItem.Enabled = false;
			SaveAsMenuItem.Enabled = false;
		}
		
		internal void LoadMenuItem_Click(System.Object sender, EventArgs e)
		{
			using var f = new OpenFileDialog();
			f.Multiselect = false;
			f.Filter = "Словарь(*.dict)|*.dict";
			if (f.ShowDialog() == DialogResult.OK)
			{
				// The CustomTab constructor does the loading, marks the tab as saved and keeps the
				// file path for later plain saves.
				var d = new CustomTab(true,f.FileName);
				tabControl1.Controls.Add(d);
				tabControl1.SelectedTab = d;
				Edit.Enabled = true;
				SaveMenuItem.Enabled = true;
				SaveAsMenuItem.Enabled = true;
			}
		}
		
		internal void CreateMenuItem_Click(System.Object sender, EventArgs e)
		{
			// A new tab has no path and its saved flag stays false, so its first Save goes through
			// the file dialog.
			var t = new CustomTab(false,"");
			tabControl1.Controls.Add(t);
			tabControl1.SelectedTab = t;
			Edit.Enabled = true;
			SaveMenuItem.Enabled = true;
			SaveAsMenuItem.Enabled = true;
			AddWord.Enabled = true;
		}
		
		/// <summary>
		/// Works in three ways: it does nothing when the tab is already saved, saves straight to
		/// the stored path when there is one, and otherwise asks for a file that then becomes the
		/// tab's path. Cancelling the dialog leaves saved false.
		/// </summary>
		internal void SaveMenuItem_Click(System.Object sender, EventArgs e)
		{
			var t = (tabControl1.SelectedTab as CustomTab);
			if (t.saved) return;
			else if (t.path != "") {
			t.d.save(t.path);
			t.saved = true;
			} else {
			using var d = new SaveFileDialog();
			d.Filter = "Словарь(*.dict)|*.dict";
			if (d.ShowDialog() == DialogResult.OK)
			{
				t.d.save(d.FileName);
				t.saved = true;
				t.path = d.FileName;
			}
		}
		}
		
		/// <summary>
		/// Always asks for a file, even for a loaded tab, and binds the tab to the new path so
		/// later plain saves go there.
		/// </summary>
		internal void SaveAsMenuItem_Click(System.Object sender, EventArgs e)
		{
			var t = (tabControl1.SelectedTab as CustomTab);
			using var d = new SaveFileDialog();
			d.Filter = "Словарь(*.dict)|*.dict";
			if (d.ShowDialog() == DialogResult.OK)
			{
				t.d.save(d.FileName);
				t.saved = true;
				t.path = d.FileName;
			}
		}
		
		internal void AddWord_Click(System.Object sender, EventArgs e)
		{
			var t = (tabControl1.SelectedTab as CustomTab);
			using var f = new EditAddWordForm.Form1(t.d, false, "");
			f.ShowDialog();
		}
		
		internal void Spheres_Click(System.Object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex == -1) return;
			var t = (tabControl1.SelectedTab as CustomTab);
			using var f = new SphEditor.Form1(t.d);
			f.ShowDialog();
		}
		
		internal void RenameDict_Click(System.Object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex != -1)
			{
				using var f = new GetText.Form1("Введите имя словаря","");
				if (f.ShowDialog() != DialogResult.OK) return;
				// A name passes when IsStringCorrect accepts it and something other than spaces
				// remains; three spaces, for example, trim to length 0 and bring up the message
				// instead.
				if (techdictmodule.techdictmodule.IsStringCorrect(f.usertext) && !(f.usertext.Trim(new char[] {' '}).Length == 0)) {
					// SetDictName overwrites this caption with its truncated form and also sets
					// the tooltip and the dictionary's own name.
					tabControl1.SelectedTab.Text = f.usertext;
					var d = (tabControl1.SelectedTab as CustomTab);
					d.SetDictName(f.usertext);
				} else {
				MessageBox.Show("Имя словаря не может быть пустой строкой(содержыть только пробелы),или включать служебные ASCII символы","Ошибочка....",MessageBoxButtons.OK);
				}
			}
		}
		
		internal void HelpBtn_Click(System.Object sender, EventArgs e)
		{
			using var t = new HelpModule.Form1();
			t.ShowDialog();
		}
		
		internal void AboutProgram_Click(System.Object sender, EventArgs e)
		{
			MessageBox.Show(("Словарь технических терминов  тема 2.7" + Convert.ToChar(10) + Convert.ToChar(13) + 
				"Разработчик Петров Иван"),"О программе");
		}
		
		/// <summary>
		/// Closes a tab on a right-button double-click over its header. GetTabRect finds the header
		/// under the pointer, and a click outside every header does nothing. A No to either prompt
		/// returns before removal, so the page stays and the menus are left as they are.
		/// </summary>
		internal void tabControl1_MouseDoubleClick(System.Object sender, MouseEventArgs e)
		{
			if (tabControl1.TabCount == 0 || e.Button != MouseButtons.Right) return;
			int last = tabControl1.TabCount-1;
			for (int i = 0; i <= last; i++)
			{
				if (tabControl1.GetTabRect(i).Contains(e.Location))
				{
					if (MessageBox.Show("Вы точно хотите закрыть словарь?", "Закрытие вкладки",MessageBoxButtons.YesNo) == DialogResult.No) return;
					var d = (tabControl1.TabPages[i] as CustomTab);
					// Focus leaves the page first: Mono would move it to the tab strip while the last
					// page is removed and throw, leaving the menus enabled and the window stuck.
					tabControl1.Focus();
					if (d.saved) tabControl1.TabPages.Remove(d); else {
					if (MessageBox.Show("Словарь не сохранён.Точно хотите закрыть?","Закрытие вкладки",MessageBoxButtons.YesNo) == DialogResult.Yes) tabControl1.TabPages.Remove(d); else return;
					}
					// Removing the page does not dispose it, so it is disposed here.
					d.Dispose();
					break;
				}
			}
			if (tabControl1.TabCount == 0)
			{
				Edit.Enabled = false;
				SaveMenuItem.Enabled = false;
				SaveAsMenuItem.Enabled = false;
			}
		}
		
		/// <summary>
		/// After the first confirmation, each unsaved tab asks its own question. Any Yes cancels
		/// the close, and because the loop goes on, the last tab answered Yes is the one left
		/// selected.
		/// </summary>
		internal void Form1_FormClosing(System.Object sender, FormClosingEventArgs e)
		{
			if (MessageBox.Show("Вы точно хотите закрыть программу?","Закрытие программы",MessageBoxButtons.YesNo) == DialogResult.No)
			{
				e.Cancel = true;
			}
			else
			{
				for (int i = 0; i <= tabControl1.TabCount-1; i++)
				{
					var d = (tabControl1.TabPages[i] as CustomTab);
					if (!d.saved)
					{
						if (MessageBox.Show("Есть словарь с несохранённными изменениями.Хотите перейти к нему вместо выхода?Иначе несохр. инф-ция будет потеряна","Несохранён словарь",MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							e.Cancel = true;
							tabControl1.SelectedTab = d;
						}
					}
				}
			}
		}
	}
}
