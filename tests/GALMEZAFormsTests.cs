using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GALMEZA.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The jobs of GALMEZA.Forms: selection dialog, service panel, RealPosition. Needs a display (xvfb-run).
	/// </summary>
	public class GALMEZAFormsTests
	{
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		static DataTable Stations()
		{
			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(int));
			table.Columns.Add("name", typeof(string)).Caption = "Stanice";
			table.Rows.Add(1, "Praha");
			table.Rows.Add(2, "Brno");
			table.Rows.Add(3, "Ostrava");
			return table;
		}

		// Shows the dialog modally as its callers do (record 2 activated), picks grid row `row` (row 0 is the
		// header), confirms it with OK or a double click and returns the dialog's result, Id and width (RealPosition
		// brings the width back after the form's auto scaling, so it stays the same from one opening to the next).
		static string Choose(int row, bool doubleClick, bool readOnly)
		{
			using (frmSelection frm = new frmSelection("Výběr", Stations(), 2))
			{
				frm.ReadOnly = readOnly;
				frm.Shown += delegate
				{
					try
					{
						Field<C1.Win.C1FlexGrid.C1FlexGrid>(frm, "lisItemColl").Row = row;
						if (doubleClick)
							typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
								.Invoke(Field<Control>(frm, "lisItemColl"), new object[] { EventArgs.Empty });
						else
							Field<Button>(frm, "butOk").PerformClick();
					}
					finally
					{
						if (frm.Visible)
							frm.Close();
					}
				};
				return frm.ShowDialog() + " " + frm.Id + " " + frm.Width;
			}
		}

		// Runs in the example's domain (frmSelection's RealPosition needs its registry key).
		static void Selection()
		{
			AppDomain.CurrentDomain.SetData("results", new[] { Choose(3, false, false), Choose(1, true, false), Choose(2, false, false), Choose(3, true, true) });
		}

		[Fact]
		public void Selection_ReturnsChosenId_RefusesActivatedOne_ReadOnlyReturnsActivated()
		{
			AppDomain domain = ExampleDomain(1);
			try
			{
				domain.DoCallBack(Selection);
				string[] results = (string[])domain.GetData("results");
				string width = results[0].Split(' ')[2];
				Assert.Equal(new[] { "OK 3 ", "OK 1 ", "Cancel 2 ", "Cancel 2 " }.Select(r => r + width), results);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		[Fact]
		public void ServicePanel_RaisesEventOfEachButton_ReadOnlyDisables()
		{
			uscServicePanel panel = new uscServicePanel();
			List<string> clicked = new List<string>();
			panel.OnClickOnOK += (s, b) => clicked.Add("OK:" + b.Tag);
			panel.OnClickOnCANCEL += (s, b) => clicked.Add("CANCEL:" + b.Tag);
			panel.OnClickOnDELETE += (s, b) => clicked.Add("DELETE:" + b.Tag);
			panel.OnClickOnADD += (s, b) => clicked.Add("ADD:" + b.Tag);
			panel.OnClickOnSELECTION += (s, b) => clicked.Add("SELECTION:" + b.Tag);
			ToolBar bar = Field<ToolBar>(panel, "toolBar1");
			MethodInfo click = typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (ToolBarButton button in bar.Buttons)
				click.Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(button) });
			Assert.Equal(new[] { "OK:OK", "CANCEL:CANCEL", "DELETE:DELETE", "ADD:ADD", "SELECTION:SELECTION" }, clicked);

			panel.ButtonDELETEEnable = false;
			panel.ReadOnly = true;
			Assert.False(bar.Enabled);
			panel.ReadOnly = false;
			Assert.True(bar.Enabled);
			Assert.False(bar.Buttons[2].Enabled);
		}

		// Runs in the example's domain: each start of GALMEZAFormsExample records where its window came up, then moves, resizes and closes it.
		static void MoveAndCloseOnIdle()
		{
			Application.Idle += delegate
			{
				Form form = Application.OpenForms["MainForm"];
				if (form == null)
					return;
				AppDomain.CurrentDomain.SetData("bounds", form.Bounds);
				form.Bounds = new Rectangle(40, 50, 420, 330);
				form.Close();
			};
		}

		// Runs in the example's domain: a panel docked at the bottom of a form, as Form1's groModulColl, gets its height back.
		static void DockedPanelHeight()
		{
			foreach (int height in new[] { 90, 0 })
			{
				Form form = new Form();
				form.Name = "GALMEZAFormsTestsForm";
				Panel panel = new Panel();
				panel.Name = "panel";
				panel.Dock = DockStyle.Bottom;
				new RealPosition(new Container()).SetRestoreLocation(panel, true);
				form.Controls.Add(panel);
				form.Show();
				AppDomain.CurrentDomain.SetData("height", panel.Height);
				if (height > 0)
					panel.Height = height;
				form.Close();
			}
		}

		// A domain that has run GALMEZAFormsExample `starts` times: RealPosition keeps its values under the entry
		// assembly's registry key, and the xunit domain has no entry assembly.
		static AppDomain ExampleDomain(int starts)
		{
			AppDomain domain = AppDomain.CreateDomain("GALMEZAFormsExample", null, AppDomain.CurrentDomain.SetupInformation);
			domain.DoCallBack(MoveAndCloseOnIdle);
			for (int i = 0; i < starts; i++)
				domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GALMEZAFormsExample.exe"));
			return domain;
		}

		[Fact]
		public void RealPosition_RestoresMovedAndResizedForm()
		{
			AppDomain domain = ExampleDomain(2);
			try
			{
				Assert.Equal(new Rectangle(40, 50, 420, 330), (Rectangle)domain.GetData("bounds"));
				domain.DoCallBack(DockedPanelHeight);
				Assert.Equal(90, (int)domain.GetData("height"));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}
	}
}
