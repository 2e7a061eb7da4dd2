/*
 * Tests that drive the main window through its menus, dialogs and tab panels, one numbered job per
 * test. Each test gets a fresh shown main window and its own temporary folder, and both are
 * disposed afterwards. Every action that opens a modal dialog goes through Answer, which gives
 * each new dialog a step built by Press, File, Type or Word. Saved and Load put the DictTests
 * sample on disk and open it as a tab. Open shows a term's article the way a click in the search
 * results would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using MainWindowPanels;
using techdictmodule;
using Xunit;
using static techdictmodule.techdictmodule;
using findtype = techdictmodule.TechDict.findtype;

namespace TechDict.Tests
{
	/// <summary>
	/// The jobs of shared/JOBS.md, run from the main window's menus and the tab's own panels.
	/// </summary>
	public class JobTests : IDisposable
	{
		readonly MainForm.Form1 main = new MainForm.Form1();
		/// <summary>
		/// A unique folder under the temp path keeps each test's .dict files apart, and Dispose
		/// deletes it with its contents.
		/// </summary>
		readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

		/// <summary>
		/// The window is shown so that its controls are created and visible, which the Visible
		/// checks rely on.
		/// </summary>
		public JobTests() { main.Show(); }

		public void Dispose() { main.Dispose(); Directory.Delete(dir, true); }

		/// <summary>
		/// Creating or loading a dictionary selects its new tab, so this reads the tab that the
		/// last menu action opened.
		/// </summary>
		CustomTab Tab { get { return (CustomTab)main.tabControl1.SelectedTab; } }

		/// <summary>
		/// Runs run and answers the modal dialogs it opens, one step a dialog in their order, as
		/// shared/NOTES.md says. When a step fails, or a dialog is left open for ten seconds, the
		/// dialogs are closed so that the test fails instead of waiting.
		/// </summary>
		static void Answer(Action run, params Action<Form>[] steps)
		{
			var q = new Queue<Action<Form>>(steps);
			// Forms open before run are ignored. Only newer ones are answered, or closed on
			// failure.
			var before = Application.OpenForms.Cast<Form>().ToList();
			var seen = new HashSet<Form>(before);
			Exception error = null;
			var ticks = 0;
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// Takes the newest form that has not been answered yet. A message box raised
				// inside a dialog's step is therefore answered while that dialog stays open.
				var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => !seen.Contains(x));
				if (error == null && f != null && q.Count > 0)
				{
					// Marking the form seen before its step runs keeps later ticks from giving it
					// a second step.
					seen.Add(f);
					// Resetting the count gives each answered dialog a fresh wait of 100 ticks of
					// 100 ms before open forms are closed.
					ticks = 0;
					var step = q.Dequeue();
					// The step is posted rather than run inside the tick, so the tick returns at
					// once. An exception is kept in error for rethrow instead of escaping into the
					// message loop.
					f.BeginInvoke(new Action(() => { try { step(f); } catch (Exception x) { error = x; } }));
				}
				else if (error != null || ++ticks > 100)
					foreach (var x in Application.OpenForms.Cast<Form>().Except(before).ToList()) x.Close();
			};
			timer.Start();
			// run blocks inside the modal loops of the dialogs it opens. The timer keeps ticking
			// there because those loops pump messages.
			try { run(); } finally { timer.Dispose(); }
			// Rethrowing through ExceptionDispatchInfo keeps the failed step's stack trace.
			if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
			// A step left over means fewer dialogs opened than expected, and this fails the test.
			Assert.Empty(q);
		}

		/// <summary>
		/// Builds a step that first checks the caption if one is given, then clicks the button
		/// whose text matches. First throws when no button has that text, which fails the step.
		/// </summary>
		static Action<Form> Press(string button, string caption = null)
		{
			return f =>
			{
				if (caption != null) Assert.Equal(caption, f.Text);
				f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			};
		}

		/// <summary>
		/// Writes the path into the last control whose type is exactly ComboBox, not a subclass,
		/// then presses the named button.
		/// </summary>
		static Action<Form> File(string path, string button)
		{
			return f =>
			{
				f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
				Press(button)(f);
			};
		}

		/// <summary>
		/// Answers a GetText prompt. The cast fails the step if another kind of dialog is open.
		/// </summary>
		static Action<Form> Type(string text)
		{
			return f => { ((GetText.Form1)f).TextBox1.Text = text; Press("OK")(f); };
		}

		/// <summary>
		/// Answers the message boxes captioned Ошибочка.... that the forms show on refused input.
		/// </summary>
		static Action<Form> Refused = Press("OK", "Ошибочка....");

		/// <summary>
		/// Writes the DictTests sample into the test folder and returns its path.
		/// </summary>
		string Saved(string name)
		{
			var path = Path.Combine(dir, name);
			DictTests.Sample().save(path);
			return path;
		}

		void Load(string path)
		{
			Answer(main.LoadMenuItem.PerformClick, File(path, "Open"));
		}

		[Fact]
		public void Job01_StartShowsTheEmptyWindow()
		{
			Assert.Equal("Словарь", main.Text);
			Assert.Equal(new[] { "Файл", "Изменить", "Инфо" }, main.menuStrip1.Items.Cast<ToolStripItem>().Select(i => i.Text));
			Assert.Equal(0, main.tabControl1.TabCount);
			// With no tab open, the Edit menu and both save items are disabled.
			Assert.False(main.Edit.Enabled || main.SaveMenuItem.Enabled || main.SaveAsMenuItem.Enabled);
		}

		[Fact]
		public void Job02_CreateOpensAnUnsavedTab()
		{
			main.CreateMenuItem.PerformClick();
			Assert.Equal("Безымянный", Tab.Text);
			Assert.False(Tab.saved);
			Assert.True(main.Edit.Enabled && main.SaveMenuItem.Enabled && main.SaveAsMenuItem.Enabled);
		}

		[Fact]
		public void Job03_LoadOpensATabWithTheCutName()
		{
			var d = DictTests.Sample();
			d.dictname = "Словарь электрика и механика";
			d.save(Path.Combine(dir, "a.dict"));
			Load(Path.Combine(dir, "a.dict"));
			// The caption is the first 14 characters of the name: Словарь электрика и механика
			// becomes Словарь электр. The tooltip keeps the whole name.
			Assert.Equal("Словарь электр", Tab.Text);
			Assert.Equal("Словарь электрика и механика", Tab.ToolTipText);
			Assert.True(Tab.saved);
			Assert.True(Tab.d.indict("Резистор"));
		}

		[Fact]
		public void Job04_SaveAsksForAPathOnceAndKeepsIt()
		{
			var path = Path.Combine(dir, "new.dict");
			main.CreateMenuItem.PerformClick();
			// The first save of a new dictionary asks for a path through one dialog.
			Answer(main.SaveMenuItem.PerformClick, File(path, "Save"));
			Assert.True(Tab.saved);
			Tab.d.addsphere("Оптика");
			// With no steps, any dialog would be closed unanswered after the wait, and Оптика
			// would never reach the file. The load below therefore shows that the kept path was
			// used.
			Answer(main.SaveMenuItem.PerformClick);
			Assert.True(Tab.saved);
			var d = new techdictmodule.TechDict();
			d.load(path);
			Assert.Equal(new[] { "Оптика" }, d.getspheres());
			// A loaded dictionary saves back to its own file without asking.
			Load(Saved("a.dict"));
			Tab.d.dellword("реле");
			Answer(main.SaveMenuItem.PerformClick);
			d.load(Path.Combine(dir, "a.dict"));
			Assert.False(d.indict("реле"));
		}

		[Fact]
		public void Job05_SaveAsWritesTheChosenFileThatLaterSavesUse()
		{
			var other = Path.Combine(dir, "b.dict");
			Load(Saved("a.dict"));
			// After Save As, plain saves write to b.dict; the load of other shows the deletion
			// reached that file.
			Answer(main.SaveAsMenuItem.PerformClick, File(other, "Save"));
			Tab.d.dellword("реле");
			Answer(main.SaveMenuItem.PerformClick);
			var d = new techdictmodule.TechDict();
			d.load(other);
			Assert.False(d.indict("реле"));
			Assert.True(d.indict("Резистор"));
		}

		static Action<Form> Word(string word, string define, params string[] spheres)
		{
			return f =>
			{
				var w = (EditAddWordForm.Form1)f;
				w.WordBox.Text = word;
				w.DefineBox.Text = define;
				// Checks exactly the listed spheres and unchecks all the others, so an edit can
				// move a term between spheres.
				for (var i = 0; i < w.SphList.Items.Count; i++) w.SphList.SetItemChecked(i, spheres.Contains(w.SphList.Items[i]));
				w.SaveBtn.PerformClick();
			};
		}

		[Fact]
		public void Job06_AddWordStoresTheTermAndRefusesBadOnes()
		{
			Load(Saved("a.dict"));
			// The typed \r\n comes back from find unchanged; Job14 shows it is stored as perenos.
			Answer(main.AddWord.PerformClick, Word("Диод", "Прибор\r\nс p-n переходом", "Электроника"));
			var a = Tab.d.find("Диод");
			Assert.Equal("Прибор\r\nс p-n переходом", a.define);
			Assert.Equal(new[] { "Электроника" }, a.spheres);
			Assert.False(Tab.saved);
			foreach (var bad in new[] { "  ", "Ди\tод", "Резистор" })
				Answer(main.AddWord.PerformClick, f => { Word(bad, "")(f); Press("Отмена")(f); }, Refused);
			// Four sample terms plus Диод, so none of the refused terms was added.
			Assert.Equal(5, Tab.d.findwords("", findtype.EngOrRusStart, new string[0]).Count);
		}

		[Fact]
		public void Job07_SphereEditorAddsRenamesAndDeletes()
		{
			Load(Saved("a.dict"));
			// Controls[1] of a tab is its search panel and Controls[0] the article view.
			var panel = (FindPanel)Tab.Controls[1];
			// The panel's own sphere list is seeded with Механика to see it follow the rename.
			panel.selectedsph.Add("Механика");
			Answer(main.Spheres.PerformClick, f =>
			{
				var e = (SphEditor.Form1)f;
				// Nested Answer calls work inside the editor's step because each one has its own
				// timer and ignores the forms already open.
				Answer(e.AddBtn.PerformClick, Type("Оптика"));
				// A blank name and a duplicate are each refused by a message box captioned
				// Ошибочка, without the dots.
				Answer(e.AddBtn.PerformClick, Type(" "), Press("OK", "Ошибочка"));
				Answer(e.AddBtn.PerformClick, Type("Оптика"), Press("OK", "Ошибочка"));
				// The list is Электроника, Механика, Оптика here, so index 1 renames Механика and
				// index 0 then deletes Электроника.
				e.SphList.SelectedIndex = 1;
				Answer(e.RenameBtn.PerformClick, Type("Машины"));
				e.SphList.SelectedIndex = 0;
				e.delbtn.PerformClick();
				Assert.Equal(new[] { "Машины", "Оптика" }, e.SphList.Items.Cast<string>());
				e.BackBtn.PerformClick();
			});
			// Транзистор had Электроника and Механика; after the delete and the rename, only
			// Машины is left.
			Assert.Equal(new[] { "Машины" }, Tab.d.find("Транзистор").spheres);
			// The search panel's own list took the new name as well.
			Assert.Equal(new[] { "Машины" }, panel.selectedsph);
		}

		[Fact]
		public void Job08_RenameCutsTheCaptionAndRefusesABlankName()
		{
			Load(Saved("a.dict"));
			Answer(main.RenameDict.PerformClick, Type("Термины радиотехники"));
			// Same 14-character cut: Термины радиотехники becomes Термины радиот.
			Assert.Equal("Термины радиот", Tab.Text);
			Assert.Equal("Термины радиотехники", Tab.ToolTipText);
			Assert.Equal("Термины радиотехники", Tab.d.dictname);
			Assert.False(Tab.saved);
			// A name of spaces only is refused, and the old name stays.
			Answer(main.RenameDict.PerformClick, Type("   "), Refused);
			Assert.Equal("Термины радиотехники", Tab.d.dictname);
		}

		[Fact]
		public void Job09_HelpOpensTheHelpWindow()
		{
			Answer(main.HelpBtn.PerformClick, f =>
			{
				Assert.Contains("двойным щелчком правой кнопки", ((HelpModule.Form1)f).HelpText.Text);
				f.Close();
			});
		}

		[Fact]
		public void Job10_AboutShowsTheMessage()
		{
			Answer(main.AboutProgram.PerformClick, Press("OK", "О программе"));
		}

		[Fact]
		public void Job11_SearchListsTheSortedTermsOfTheChosenSpheres()
		{
			Load(Saved("a.dict"));
			var panel = (FindPanel)Tab.Controls[1];
			// Layout check: the search box must end left of the ignore-case checkbox.
			Assert.True(panel.FindTextBox.Right < panel.noreg.Left, "the text box hides \"Игнор. регистр\"");
			panel.FindTextBox.Text = "ре";
			panel.noreg.Checked = true;
			panel.FndBtn.PerformClick();
			// The panel lists its results sorted, whereas the unit tests sort findwords results
			// themselves.
			Assert.Equal(new[] { "Редуктор", "Резистор", "реле" }, panel.Findres.Items.Cast<string>());
			panel.FindTextBox.Text = "зистор";
			// Entry type 1 is the contains search and sphere type 2 the own list, here only
			// Механика. Of the two terms containing зистор, only Транзистор has it.
			panel.enttype.SelectedIndex = 1;
			panel.sphtype.SelectedIndex = 2;
			panel.selectedsph.Add("Механика");
			panel.FndBtn.PerformClick();
			Assert.Equal(new[] { "Транзистор" }, panel.Findres.Items.Cast<string>());
			panel.FindTextBox.Text = "";
			// Sphere type 1 lists only the terms that have no sphere.
			panel.sphtype.SelectedIndex = 1;
			panel.FndBtn.PerformClick();
			Assert.Equal(new[] { "реле" }, panel.Findres.Items.Cast<string>());
		}

		[Fact]
		public void Job12_ChosenSpheresSetTheOwnListAndCancelKeepsIt()
		{
			Load(Saved("a.dict"));
			var panel = (FindPanel)Tab.Controls[1];
			// The button has no field of its own and is found by its caption.
			var button = panel.Controls.OfType<Button>().First(b => b.Text == "Выбрать сферы");
			Answer(button.PerformClick, f =>
			{
				var g = (GetSphListModule.Form1)f;
				Assert.Equal(new[] { "Электроника", "Механика" }, g.SphList.Items.Cast<string>());
				g.SphList.SetItemChecked(0, true);
				g.SphList.SetItemChecked(1, true);
				g.OkBtn.PerformClick();
			});
			Assert.Equal(new[] { "Электроника", "Механика" }, panel.selectedsph);
			Answer(button.PerformClick, f =>
			{
				var g = (GetSphListModule.Form1)f;
				// The dialog reopens with the own list checked. Cancel then throws away the
				// unchecking.
				Assert.Equal(2, g.SphList.CheckedItems.Count);
				g.SphList.SetItemChecked(0, false);
				g.CancelBtn.PerformClick();
			});
			Assert.Equal(new[] { "Электроника", "Механика" }, panel.selectedsph);
		}

		/// <summary>
		/// Searches all terms and clicks the given one in the results, as a user does.
		/// </summary>
		ShowArt Open(string word)
		{
			var panel = (FindPanel)Tab.Controls[1];
			panel.FndBtn.PerformClick();
			var r = panel.Findres.GetItemRectangle(panel.Findres.Items.IndexOf(word));
			// The click point is 2 pixels inside the item's rectangle, so listclick picks that
			// item.
			panel.listclick(panel.Findres, new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + 2, 0));
			return (ShowArt)Tab.Controls[0];
		}

		[Fact]
		public void Job13_ClickedResultShowsItsArticleAndBackReturns()
		{
			Load(Saved("a.dict"));
			var art = Open("Резистор");
			Assert.True(art.Visible);
			Assert.False(Tab.Controls[1].Visible);
			Assert.Equal("Резистор", art.WordLabel.Text);
			// Each line break becomes its own line, and the perenos in the definition splits
			// Элемент цепи from с сопротивлением.
			Assert.Equal(new[] { "Определение:", "Элемент цепи", "с сопротивлением", "", "Применение:", "Схемы", "",
				"Сферы применения: Электроника", "", "Синонимы: Сопротивление" }, art.ArtBox.Lines);
			art.BackBtn.PerformClick();
			Assert.False(art.Visible);
			Assert.True(Tab.Controls[1].Visible);
		}

		[Fact]
		public void Job14_EditedTermShowsAsSaved()
		{
			Load(Saved("a.dict"));
			var art = Open("Резистор");
			Answer(art.EditBtn.PerformClick, f =>
			{
				var w = (EditAddWordForm.Form1)f;
				Assert.Equal("Резистор", w.WordBox.Text);
				// The edit form shows the stored break as two lines of the definition box.
				Assert.Equal(new[] { "Элемент цепи", "с сопротивлением" }, w.DefineBox.Lines);
				Assert.Equal(new[] { "Электроника" }, w.SphList.CheckedItems.Cast<string>());
				// Passing the box's own text keeps the definition, so only the name and the
				// spheres change.
				Word("Резистор постоянный", w.DefineBox.Text, "Механика")(f);
			});
			Assert.Equal("Резистор постоянный", art.WordLabel.Text);
			Assert.Contains("Сферы применения: Механика", art.ArtBox.Lines);
			Assert.False(Tab.d.indict("Резистор"));
			// The inner map is read directly to see the stored perenos; find would return \r\n
			// instead.
			Assert.Equal("Элемент цепи" + perenos + "с сопротивлением", Tab.d.d["Резистор постоянный"].define);
		}

		[Fact]
		public void Job15_DeleteAsksRemovesAndGoesBack()
		{
			Load(Saved("a.dict"));
			var art = Open("Резистор");
			// No keeps the term. Yes removes it and returns to the search, whose results no longer
			// list it.
			Answer(art.DelBtn.PerformClick, Press("No"));
			Assert.True(Tab.d.indict("Резистор"));
			Answer(art.DelBtn.PerformClick, Press("Yes"));
			Assert.False(Tab.d.indict("Резистор"));
			Assert.True(Tab.Controls[1].Visible);
			Assert.DoesNotContain("Резистор", ((FindPanel)Tab.Controls[1]).Findres.Items.Cast<string>());
		}

		void DoubleClickHeader(MouseButtons button)
		{
			var r = main.tabControl1.GetTabRect(0);
			// The handler is called directly with a point 2 pixels inside the first tab's header.
			main.tabControl1_MouseDoubleClick(main.tabControl1, new MouseEventArgs(button, 2, r.X + 2, r.Y + 2, 0));
		}

		[Fact]
		public void Job16_RightDoubleClickClosesTheTabAfterAsking()
		{
			main.CreateMenuItem.PerformClick();
			// A left double click opens no dialog and closes nothing.
			Answer(() => DoubleClickHeader(MouseButtons.Left));
			// Closing asks two questions with this caption. Answering No to the second one keeps
			// the tab.
			Answer(() => DoubleClickHeader(MouseButtons.Right), Press("Yes", "Закрытие вкладки"), Press("No", "Закрытие вкладки"));
			Assert.Equal(1, main.tabControl1.TabCount);
			((FindPanel)Tab.Controls[1]).FindTextBox.Select();
			// With two Yes answers the tab closes, and the menus return to their no-tab state.
			Answer(() => DoubleClickHeader(MouseButtons.Right), Press("Yes"), Press("Yes"));
			Assert.Equal(0, main.tabControl1.TabCount);
			Assert.False(main.Edit.Enabled || main.SaveMenuItem.Enabled || main.SaveAsMenuItem.Enabled);
		}

		[Fact]
		public void Job17_QuitAsksAndOffersTheUnsavedTab()
		{
			main.CreateMenuItem.PerformClick();
			Load(Saved("a.dict"));
			// Answering Yes to the offer to save the unsaved tab cancels the quit. The window
			// stays open with that first tab selected.
			Answer(main.Close, Press("Yes", "Закрытие программы"), Press("Yes", "Несохранён словарь"));
			Assert.True(main.Visible);
			Assert.Equal(0, main.tabControl1.SelectedIndex);
			// Answering No to the save offer lets the window close.
			Answer(main.Close, Press("Yes"), Press("No"));
			Assert.True(main.IsDisposed || !main.Visible);
		}
	}
}
