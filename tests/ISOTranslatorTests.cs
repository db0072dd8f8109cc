/*
 * Drives the ISOTranslator main window in-process: each test gets a fresh Form1, reaches its
 * private fields and protected handlers by reflection, and runs its commands, keys and mouse
 * handlers. Actions that open modal dialogs block inside ShowDialog, so a UI timer started in the
 * constructor answers the topmost visible modal form on each tick with the next queued answer. Do
 * is the central step: it queues answers, runs the action, pumps messages, rethrows the first
 * recorded error and checks that every answer was used. Other helpers build answers for message
 * boxes, the file dialog and operation dialogs, and Dispose closes every open form and deletes the
 * test's temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using GALMEZA.ISO71682ETranslator;
using ISOTranslator;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The jobs of the ISOTranslator window through Form1 and its dialogs. Needs a display (xvfb-run).
	/// </summary>
	public class ISOTranslatorTests : IDisposable
	{
		/// <summary>
		/// Covers private and public instance members, so Get and Call can reach designer fields
		/// and protected On* handlers alike.
		/// </summary>
		const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder, which
		/// Dispose deletes.
		/// </summary>
		readonly string m_Dir = Path.Combine(Path.GetTempPath(), "isotr-" + Guid.NewGuid().ToString("N"));
		readonly Form1 m_Form = new Form1();
		/// <summary>
		/// Captions of answered dialogs, in the order they were answered; tests check the last one
		/// to see which dialog appeared.
		/// </summary>
		readonly List<string> m_Seen = new List<string>();
		/// <summary>
		/// Consumed first in, first out: one answer for each modal dialog, in the order the dialogs
		/// appear.
		/// </summary>
		readonly Queue<Action<Form>> m_Answers = new Queue<Action<Form>>();
		/// <summary>
		/// This is the Windows Forms timer, so its ticks run on the UI thread and keep firing
		/// inside a dialog's modal loop.
		/// </summary>
		readonly Timer m_Timer = new Timer();
		/// <summary>
		/// Holds only the first failure, because each assignment uses ??, so a later cancellation
		/// cannot hide the original cause.
		/// </summary>
		Exception m_Error;
		/// <summary>
		/// Ticks spent on a dialog that has already been answered; at 50 ms per tick, 60 ticks is
		/// the 3 s limit.
		/// </summary>
		int m_Waited;
		/// <summary>
		/// True only if the window shown by Main carried the caption "ISO Translator".
		/// </summary>
		static readonly bool s_MainShowedWindow = StartProgram();

		// Starts the program once as its user does (Main), and closes its window once shown. This also gives
		// the test domain its entry assembly, which the program's title, help path and registry read.
		static bool StartProgram()
		{
			bool shown = false;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// The Visible filter skips Form1 instances that were created but never shown.
				Form1 form = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible);
				if (form != null)
				{
					timer.Stop();
					shown = form.Text == "ISO Translator";
					form.Close();
				}
			};
			timer.Start();
			// Runs the entry point of the assembly that holds Form1 and returns after it does;
			// shown is read only after that.
			AppDomain.CurrentDomain.ExecuteAssembly(typeof(Form1).Assembly.Location);
			return shown;
		}

		public ISOTranslatorTests()
		{
			Directory.CreateDirectory(m_Dir);
			// The modal windows (message boxes, file dialogs, operation dialogs) are answered from a UI timer
			// while the code under test waits in ShowDialog; an unexpected one is cancelled and fails the test.
			m_Timer.Interval = 50;
			m_Timer.Tick += AnswerDialog;
			m_Timer.Start();
			// The form is shown non-modally, and DoEvents lets its load handlers run before the
			// test starts.
			m_Form.Show();
			Application.DoEvents();
		}

		void AnswerDialog(object sender, EventArgs e)
		{
			// LastOrDefault takes the most recently opened modal form, so a dialog opened from
			// another dialog is answered before its owner.
			Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			// The "answered" tag makes sure each dialog is answered once; later ticks only count
			// how long it stays open.
			if (dlg == null || dlg.Tag as string == "answered")
			{
				// A dialog still open 3 s after its answer is cancelled, so that a test fails instead of hanging.
				if (dlg != null && ++m_Waited > 60)
				{
					m_Error = m_Error ?? new InvalidOperationException("dialog left open: " + dlg.Text);
					dlg.DialogResult = DialogResult.Cancel;
				}
				return;
			}
			m_Waited = 0;
			dlg.Tag = "answered";
			m_Seen.Add(dlg.Text);
			// An empty queue yields null, which the queued delegate turns into an "unexpected
			// dialog" failure.
			Action<Form> answer = m_Answers.Count > 0 ? m_Answers.Dequeue() : null;
			// Answered after this tick, so that the timer ticks on for a dialog the answer opens.
			dlg.BeginInvoke((MethodInvoker)delegate
			{
				try
				{
					if (answer == null)
						throw new InvalidOperationException("unexpected dialog " + dlg.Text + " " + dlg.GetType().GetField("msgbox_text", Any)?.GetValue(dlg));
					answer(dlg);
				}
				catch (Exception ex)
				{
					m_Error = m_Error ?? ex;
					// Cancelling closes the dialog, so ShowDialog returns and Do can rethrow the
					// error instead of hanging.
					dlg.DialogResult = DialogResult.Cancel;
				}
			});
		}

		public void Dispose()
		{
			m_Timer.Stop();
			// ToArray takes a snapshot first, because disposing forms changes OpenForms during the
			// loop.
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				f.Dispose();
			Directory.Delete(m_Dir, true);
		}

		/// <summary>
		/// GetField returns null for an unknown name, so a misspelt field name ends in a
		/// NullReferenceException rather than a clear message.
		/// </summary>
		static object Get(object owner, string name) { return owner.GetType().GetField(name, Any).GetValue(owner); }
		static object Call(object owner, string name, params object[] args) { return owner.GetType().GetMethod(name, Any).Invoke(owner, args); }
		C1Command Cmd(string name) { return (C1Command)Get(m_Form, name); }
		C1FlexGrid Files { get { return (C1FlexGrid)Get(m_Form, "lisFileColl"); } }
		C1FlexGrid Chain { get { return (C1FlexGrid)Get(m_Form, "lisModuleColl"); } }
		object App { get { return Get(m_Form, "m_Application"); } }

		// Runs an action (a command, a key, a button), answering the dialogs it opens in turn; fails on a
		// dialog left unanswered or unexpected.
		void Do(Action action, params Action<Form>[] answers)
		{
			// Answers have to be queued before the action runs, because the action blocks in
			// ShowDialog while the timer consumes them.
			foreach (Action<Form> a in answers)
				m_Answers.Enqueue(a);
			action();
			Application.DoEvents();
			if (m_Error != null)
				throw m_Error;
			// Every answer passed in must have been used, so a dialog the test expected but that
			// never opened also fails.
			Assert.Empty(m_Answers);
		}

		/// <summary>
		/// Sets a string property on the form's application object, such as the last folder, which
		/// the file dialogs start in.
		/// </summary>
		void SetLast(string name, string value) { App.GetType().GetProperty(name).SetValue(App, value); }
		void Press(string command, params Action<Form>[] answers) { Do(Cmd(command).PerformClick, answers); }
		/// <summary>
		/// Calls the protected OnKeyDown directly, so the key reaches the control whether or not it
		/// has focus.
		/// </summary>
		void Key(Control control, Keys keys, params Action<Form>[] answers) { Do(() => Call(control, "OnKeyDown", new KeyEventArgs(keys)), answers); }
		static Action<Form> Reply(DialogResult result) { return f => f.DialogResult = result; }
		/// <summary>
		/// First throws when no button has this caption, which fails the test through m_Error.
		/// </summary>
		static Action<Form> Click(string text) { return f => f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick(); }
		static readonly Action<Form> OK = f => ((Button)Get(f, "butOK")).PerformClick();

		// Types a name into Mono's file dialog and presses its Open/Save button.
		static Action<Form> FileName(string name)
		{
			return f =>
			{
				Label label = f.Controls.OfType<Label>().First(l => l.Text == "File name:");
				// Picks the combo box whose top is nearest the label's top, i.e. the box on the
				// same row as "File name:".
				f.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = name;
				f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			};
		}

		// Fills an operation dialog's fields (field name, value) and presses its OK.
		static Action<Form> Dialog(params object[] fieldValues)
		{
			return f =>
			{
				// The arguments come in pairs: an even index names the field and the next one
				// gives its value. Reflection does not convert types, so the value must already
				// have the property's type.
				for (int i = 0; i < fieldValues.Length; i += 2)
				{
					object control = Get(f, (string)fieldValues[i]);
					control.GetType().GetProperty(control is CheckBox ? "Checked" : "Value").SetValue(control, fieldValues[i + 1]);
				}
				OK(f);
			};
		}

		void AddFiles(string dir, string names, params Action<Form>[] more)
		{
			SetLast("LastISODirectory", dir);
			// With null names the folder command runs and its dialog is answered with OK;
			// otherwise the names are typed into the file dialog. The extra answers serve dialogs
			// opened after it, such as a duplicate report.
			Press(names == null ? "ISOAddDirectory" : "ISOAdd", new[] { names == null ? Click("OK") : FileName(names) }.Concat(more).ToArray());
		}

		void AddOperation<T>(params Action<Form>[] answers)
		{
			// Every link whose command carries a T in UserData is run, and each run gets the same
			// answers.
			foreach (C1CommandLink link in ((C1CommandMenu)Cmd("MenuModulAdd")).CommandLinks)
				if (link.Command.UserData is T)
					Do(link.Command.PerformClick, answers);
		}

		// Copies a sample file (a.iso, b.iso) into the test folder under the given name.
		string Copy(string sample, string name)
		{
			string path = Path.Combine(m_Dir, name);
			// Samples are read from a "data" folder relative to the current directory.
			File.Copy(Path.Combine("data", sample), path);
			return path;
		}

		T Open<T>() { return Application.OpenForms.OfType<T>().Last(); }

		// Picks a row of a list as a mouse click on it does.
		void Pick(C1FlexGrid grid, int row)
		{
			// The row index is reduced by the number of fixed rows before asking for the cell
			// rectangle; the click lands 2 pixels inside its corner.
			System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, row - grid.Rows.Fixed, false);
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
			// Both down and up are sent, so handlers that act on either event see a full click.
			Do(() => { Call(grid, "OnMouseDown", click); Call(grid, "OnMouseUp", click); });
		}

		[Fact]
		public void MainWindow_HasMenusListsStatusBarAndTheTenOperations()
		{
			Assert.True(s_MainShowedWindow);
			MenuStrip menu = (MenuStrip)Get(m_Form, "c1MainMenu1");
			Assert.Equal(new[] { "&Soubor", "&Konverze", "Nápo&věda" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
			Assert.True(((ToolStrip)Get(m_Form, "c1ToolBar1")).Visible && ((ToolStrip)Get(m_Form, "c1ToolBar3")).Visible);
			// The first file column has an empty caption.
			Assert.Equal(new[] { "", "Zdroj", "Cíl" }, Files.Cols.Cast<Column>().Select(c => c.Caption));
			Assert.Equal(new[] { "Operace", "Popis" }, Chain.Cols.Cast<Column>().Select(c => c.Caption));
			Assert.Equal("Připraveno.", ((StatusBar)Get(m_Form, "staBar")).Text);
			C1CommandLinks adds = ((C1CommandMenu)Cmd("MenuModulAdd")).CommandLinks;
			Assert.Equal(10, adds.Count);
			// The tenth link is the one reached with Shift+F10.
			Assert.Equal(Shortcut.ShiftF10, adds[9].Command.Shortcut);
			// With both lists empty, the translate and remove commands start out disabled.
			Assert.False(Cmd("TranslateAll").Enabled || Cmd("ISORemoveAll").Enabled || Cmd("ModulRemove").Enabled);
		}

		[Fact]
		public void FileList_AddReportsDuplicates_AddFolder_SelectAll_RemoveAsksForSeveral_Keys()
		{
			Copy("a.iso", "a.iso");
			Copy("b.iso", "b.iso");
			// Both quoted names go into one file-name box. Row counts include one fixed header
			// row, so 3 means two files.
			AddFiles(m_Dir, "\"a.iso\" \"b.iso\"");
			Assert.Equal(3, Files.Rows.Count);
			// Adding a.iso again brings up a message box captioned "Přidat soubor", answered with
			// OK, and the count stays at 3.
			AddFiles(m_Dir, "a.iso", Reply(DialogResult.OK));
			Assert.Equal("Přidat soubor", m_Seen.Last());
			Assert.Equal(3, Files.Rows.Count);
			Directory.CreateDirectory(Path.Combine(m_Dir, "more"));
			Copy("a.iso", Path.Combine("more", "c.iso"));
			AddFiles(Path.Combine(m_Dir, "more"), null);
			Assert.Equal(4, Files.Rows.Count);

			Press("ISOSelectAll");
			// Select all covers rows 1 to 3, which are all the non-fixed rows.
			Assert.Equal(new[] { 1, 3 }, new[] { Files.Selection.TopRow, Files.Selection.BottomRow });
			// With several rows selected, remove asks first, and No keeps every row.
			Press("ISORemove", Reply(DialogResult.No));
			Assert.Equal(4, Files.Rows.Count);
			Files.Select(2, 1);
			// No answers are queued here, so deleting a single row must happen without any dialog.
			Key(Files, Keys.Delete);
			Assert.DoesNotContain(Files.Rows.Cast<Row>(), r => r.UserData is FileItem && ((FileItem)r.UserData).SourceFileName.EndsWith("b.iso"));
			Key(Files, Keys.Insert, FileName(Path.Combine(m_Dir, "b.iso")));
			Assert.Equal(4, Files.Rows.Count);
			// Ctrl+Delete removes every file after a Yes, leaving only the header row.
			Key(Files, Keys.Control | Keys.Delete, Reply(DialogResult.Yes));
			Assert.Equal(1, Files.Rows.Count);
		}

		[Fact]
		public void Project_SaveNewOpen_AsksAboutUnsavedChanges()
		{
			string project = Path.Combine(m_Dir, "p.itp");
			// The file dialogs start in the last project's folder (without one, Mono's start in ~/Desktop).
			SetLast("LastProjectFileName", project);
			// Adding an operation leaves unsaved changes, so the next ProjectNew asks about them.
			AddOperation<OperationOpen>();
			Press("ProjectNew", Reply(DialogResult.Cancel));
			// Yes to saving opens the save dialog; cancelling it also cancels the new project, so
			// the Open row stays.
			Press("ProjectNew", Reply(DialogResult.Yes), Reply(DialogResult.Cancel));
			Assert.Equal(2, Chain.Rows.Count);
			Press("ProjectSave", FileName(project));
			Assert.True(File.Exists(project));
			// No answers are queued: right after a save, a new project starts without asking
			// anything.
			Press("ProjectNew");
			Assert.Equal(1, Chain.Rows.Count);
			AddOperation<OperationChangeComment>(Dialog("texComment", "x"));
			// The second comment operation is accepted with its default values.
			AddOperation<OperationChangeComment>(OK);
			// No discards the unsaved comment operations; the opened project then replaces the
			// chain with its single Open row.
			Press("ProjectOpen", Reply(DialogResult.No), FileName(project));
			Assert.IsType<OperationOpen>(Chain.Rows[1].UserData);
			Assert.Equal(2, Chain.Rows.Count);
			AddOperation<OperationOpen>();
			// Cancel at the unsaved-changes question keeps the window open; No closes it without
			// saving.
			Do(m_Form.Close, Reply(DialogResult.Cancel));
			Assert.True(m_Form.Visible);
			Do(m_Form.Close, Reply(DialogResult.No));
			Assert.False(m_Form.Visible);
		}

		[Fact]
		public void Operations_AddEachThroughItsDialog_Edit_Move_Remove()
		{
			foreach (C1CommandLink link in ((C1CommandMenu)Cmd("MenuModulAdd")).CommandLinks)
				Do(link.Command.PerformClick, ((OperationItem)link.Command.UserData).IsExtraParameters ? new[] { OK } : new Action<Form>[0]);
			// Cancelling the save operation's dialog adds nothing, so there are 11 rows: the
			// header plus ten operations.
			AddOperation<OperationSave>(Reply(DialogResult.Cancel));
			Assert.Equal(11, Chain.Rows.Count);
			// The context menu's first nested item adds an operation without any dialog; the next
			// assertions show it is an Open, at row 11.
			Do(((ToolStripMenuItem)Chain.ContextMenuStrip.Items[0]).DropDownItems[0].PerformClick);
			Key(Chain, Keys.Shift | Keys.F4, Dialog("texOldSiteCode", "CZ001", "texNewSiteCode", "CZ009"));
			Assert.Equal(13, Chain.Rows.Count);
			Assert.IsType<OperationOpen>(Chain.Rows[11].UserData);
			Assert.Equal("CZ001 -> CZ009; v Description block; v Data group", Chain.Rows[12]["description"]);

			Chain.Select(12, 0);
			// Return edits the selected row; unchecking the data-group box removes that part of
			// the description.
			Key(Chain, Keys.Return, Dialog("texNewSiteCode", "CZ007", "cheChangeInDataGroup", false));
			Assert.Equal("CZ001 -> CZ007; v Description block", Chain.Rows[12]["description"]);
			// Double-clicking opens the same edit dialog, seen by its caption; cancelling it
			// leaves the row unchanged.
			Do(() => Call(Chain, "OnDoubleClick", EventArgs.Empty), Reply(DialogResult.Cancel));
			Assert.Equal("Změnit: Site code", m_Seen.Last());

			Press("ModulMoveUp");
			Assert.IsType<OperationChangeSiteCode>(Chain.Rows[11].UserData);
			Press("ModulMoveDown");
			Assert.IsType<OperationChangeSiteCode>(Chain.Rows[12].UserData);
			Press("ModulRemove");
			Assert.Equal(12, Chain.Rows.Count);
			OperationCollection chain = new OperationCollection();
			OperationItem first = new OperationOpen(), second = new OperationSave();
			chain.Add(first);
			chain.Add(second);
			// MoveUp returns true and makes the moved item the collection's first operation.
			Assert.True(chain.MoveUp(second) && chain.FirstOperation == second);
			// Moving an item that is not in the collection returns false.
			Assert.False(chain.Move(new OperationOpen(), false));
			Press("ModulSelectAll");
			// Removing several selected operations asks first, and Yes clears them down to the
			// header row.
			Press("ModulRemove", Reply(DialogResult.Yes));
			Assert.Equal(1, Chain.Rows.Count);
		}

		[Fact]
		public void ChangeData_TestButton_CalculatesExponentAndCode()
		{
			string exponent = null, code = null;
			AddOperation<OperationChangeData>(f =>
			{
				// The calculator opens modally from inside this answer, so its own answer has to
				// be queued before butTest is clicked.
				m_Answers.Enqueue(calc =>
				{
					((TextBox)Get(calc, "texValue")).Text = "1234.5";
					((NumericUpDown)Get(calc, "numCountOfDigit")).Value = 2;
					// Worked example: 1234.5 with 2 digits gives exponent 2 and code 12, since
					// 1234.5 / 10^2 = 12.345.
					exponent = ((TextBox)Get(calc, "texExponent")).Text;
					code = ((TextBox)Get(calc, "texCode")).Text;
					((TextBox)Get(calc, "texValue")).Text = "0.455";
					((NumericUpDown)Get(calc, "numCountOfDigit")).Value = 5;
					// Worked example: 0.455 with 5 digits gives exponent -4 and code 4550, since
					// 0.455 / 10^-4 = 4550.
					exponent += " " + ((TextBox)Get(calc, "texExponent")).Text;
					code += " " + ((TextBox)Get(calc, "texCode")).Text;
					calc.Close();
				});
				((Button)Get(f, "butTest")).PerformClick();
				Control qualifiers = (Control)Get(f, "texDataQualifiers");
				// The second context-menu item of the qualifiers box fills in the text that is
				// checked here as "UB".
				qualifiers.ContextMenuStrip.Items[1].PerformClick();
				code += " " + qualifiers.Text;
				// Cancelling the change-data dialog adds nothing, so the chain keeps only its
				// header row.
				f.DialogResult = DialogResult.Cancel;
			});
			Assert.Equal(new[] { "2 -4", "12 4550 UB" }, new[] { exponent, code });
			Assert.Equal(1, Chain.Rows.Count);
		}

		[Fact]
		public void CommandStates_FollowTheSelectionAndTheLists()
		{
			AddOperation<OperationOpen>();
			AddOperation<OperationChangeComment>(OK);
			AddOperation<OperationOpen>();
			Func<string, bool> on = name => Cmd(name).Enabled;
			Pick(Chain, 2);
			// A middle row can be edited and moved either way.
			Assert.Equal(new[] { true, true, true }, new[] { on("ModulEdit"), on("ModulMoveUp"), on("ModulMoveDown") });
			Pick(Chain, 1);
			// The first row here is an Open: it can be neither edited nor moved up.
			Assert.Equal(new[] { false, false, true, true }, new[] { on("ModulEdit"), on("ModulMoveUp"), on("ModulMoveDown"), on("ModulSelectAll") });
			Pick(Chain, 3);
			Assert.Equal(new[] { true, false }, new[] { on("ModulMoveUp"), on("ModulMoveDown") });
			// Without any files, translating and selecting all files stay disabled.
			Assert.False(on("TranslateAll") || on("ISOSelectAll"));
			AddFiles(m_Dir, Copy("a.iso", "a.iso"));
			Assert.True(on("TranslateAll") && on("ISORemove") && on("ISOViewNative"));
			// The target and log viewers stay disabled until a translation has run, and select-all
			// stays off with only one file.
			Assert.False(on("TargetViewNative") || on("LogView") || on("ISOSelectAll"));
		}

		[Fact]
		public void Translate_WarnsAboutOrder_RunsChain_ShowsStatusTargetsAndViewers()
		{
			string target = Path.Combine(m_Dir, "out");
			Directory.CreateDirectory(target);
			Copy("a.iso", "a.iso");
			Copy("b.iso", "b.iso");
			AddFiles(m_Dir, "\"a.iso\" \"b.iso\"");
			AddOperation<OperationChangeComment>(Dialog("texComment", "Upraveno"));
			// The chain does not start with an Open, so a warning appears first; No stops the run
			// and the file stays TranslateNone.
			Press("TranslateAll", Reply(DialogResult.No));
			Assert.Equal("Kontrola seznamu operací", m_Seen.Last());
			Assert.Equal(FileItem.TranslateStatusEnum.TranslateNone, Files.Rows[1]["log"]);
			Press("ProjectNew", Reply(DialogResult.No));

			AddOperation<OperationOpen>();
			AddOperation<OperationChangeSiteCode>(Dialog("texOldSiteCode", "CZ001", "texNewSiteCode", "CZ009"));
			AddOperation<OperationChangeComment>(Dialog("texComment", "Upraveno"));
			AddOperation<OperationSave>(Dialog("texTargetPath", target, "texPrefix", "t_"));
			// Accepting the save dialog stores its target folder as the application's last save
			// path.
			Assert.Equal(target, App.GetType().GetProperty("LastOperationSaveFileName").GetValue(App));
			Press("TranslateAll");
			for (int i = 1; i <= 2; i++)
			{
				Assert.Equal(FileItem.TranslateStatusEnum.TranslateSuccess, Files.Rows[i]["log"]);
				string text = File.ReadAllText((string)Files.Rows[i]["targetFileName"]);
				// Every target shows the new site code and the comment, and no longer contains the
				// old code.
				Assert.True(text.Contains("CZ009") && text.Contains("Upraveno") && !text.Contains("CZ001"));
			}
			Assert.EndsWith("t_b.iso", (string)Files.Rows[2]["targetFileName"]);
			Assert.True(File.Exists(Path.Combine(target, "t_b.iso")));
			Assert.Equal("Připraveno.", ((StatusBar)Get(m_Form, "staBar")).Text);

			Pick(Files, 1);
			Press("ISOViewNative");
			Assert.Contains("CZ001", ((RichTextBox)Get(Open<frmNativeView>(), "texFile")).Text);
			Press("TargetViewNative");
			RichTextBox view = (RichTextBox)Get(Open<frmNativeView>(), "texFile");
			Assert.Contains("CZ009", view.Text);
			File.WriteAllText((string)Files.Rows[1]["targetFileName"], "first\nsecond line\n");
			// F5 reloads the rewritten target. Offset 10 lies past "first\n" (6 characters) and 4
			// characters into the second line, so the panel shows x=4, y=1.
			Key(view, Keys.F5);
			view.Select(10, 2);
			Assert.Equal("[x=4; y=1; abs=10]", ((StatusBarPanel)Get(Open<frmNativeView>(), "panCursor")).Text);
		}

		[Fact]
		public void FailedFile_ShowsErrorAndItsLog_ThatCanBeSaved()
		{
			File.WriteAllText(Path.Combine(m_Dir, "bad.iso"), "no ISO file");
			AddFiles(m_Dir, "bad.iso");
			AddOperation<OperationOpen>();
			AddOperation<OperationSave>(OK);
			Files.Select(1, 1);
			// Text that is not in ISO format makes the translation of the selected file fail.
			Press("TranslateSelected");
			Assert.Equal(FileItem.TranslateStatusEnum.TranslateError, Files.Rows[1]["log"]);
			Press("LogView");
			frmProtocol log = Open<frmProtocol>();
			Assert.NotEmpty(((RichTextBox)Get(log, "texProtocol")).Text);
			Do(((Button)Get(log, "butSave")).PerformClick, FileName(Path.Combine(m_Dir, "log.txt")));
			// The saved log file matches the protocol text exactly.
			Assert.Equal(((RichTextBox)Get(log, "texProtocol")).Text, File.ReadAllText(Path.Combine(m_Dir, "log.txt")));
		}

		[Fact]
		public void Help_Web_About_AndPositionComesBack()
		{
			// No answers are queued, so help and the web link must open without any modal dialog.
			Press("HelpForApplication");
			Press("ProgramOnWWW");
			Press("About", f => { Assert.IsType<GALMEZA.Forms.frmAboutFormWithLicence>(f); f.Close(); });

			Control operations = (Control)Get(m_Form, "groModulColl");
			m_Form.Location = new System.Drawing.Point(40, 50);
			operations.Height = 200;
			m_Form.Close();
			// A new Form1 gets back the position and splitter height that were stored when the
			// previous one closed.
			using (Form1 again = new Form1())
			{
				again.Show();
				Assert.Equal(new System.Drawing.Point(40, 50), again.Location);
				Assert.Equal(200, ((Control)Get(again, "groModulColl")).Height);
			}
		}
	}
}
