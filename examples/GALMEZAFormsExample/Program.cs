/*
 * Tries three parts of a forms library in one window: an About dialog with licence text, a
 * selection dialog and a service panel. m_Id carries the chosen id from one opening of the
 * selection dialog to the next. Every panel click and every dialog outcome appends one line to the
 * log list box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GALMEZA.Forms;

namespace GALMEZAFormsExample
{
	// One window: the About dialog with a licence text, the selection dialog over a small table,
	// a service panel whose clicks are listed; RealPosition keeps the window's place between starts.
	public class MainForm : Form
	{
		/// <summary>
		/// This container is the one given to RealPosition.
		/// </summary>
		System.ComponentModel.Container components = new System.ComponentModel.Container();
		ListBox lisLog = new ListBox();
		/// <summary>
		/// Passed to the selection dialog as the preselected id. It changes only when the dialog
		/// closes with OK, and starts at 2, the second of the three rows the dialog lists.
		/// </summary>
		int m_Id = 2;

		public MainForm()
		{
			Name = "MainForm";
			Text = "GALMEZA.Forms – příklad";
			ClientSize = new System.Drawing.Size(360, 220);
			new RealPosition(components).SetRestoreLocation(this, true);

			uscServicePanel panel = new uscServicePanel();
			panel.Dock = DockStyle.Top;
			panel.OnClickOnOK += delegate { Log("OK"); };
			panel.OnClickOnCANCEL += delegate { Log("Storno"); };
			panel.OnClickOnDELETE += delegate { Log("Odstranit"); };
			panel.OnClickOnADD += delegate { Log("Přidat"); };
			panel.OnClickOnSELECTION += delegate { Log("Vybrat ze seznamu"); };

			Button butAbout = new Button();
			butAbout.Text = "O aplikaci…";
			butAbout.SetBounds(8, 30, 110, 24);
			butAbout.Click += delegate
			{
				frmAboutFormWithLicence.ShowAboutWithLicence(null, null, null, "Ukázková licence pro GALMEZA.Forms");
			};

			Button butSelect = new Button();
			butSelect.Text = "Výběr…";
			butSelect.SetBounds(126, 30, 110, 24);
			butSelect.Click += delegate { ChooseStation(); };

			lisLog.SetBounds(8, 62, 344, 150);
			lisLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.AddRange(new Control[] { lisLog, butAbout, butSelect, panel });
		}

		void ChooseStation()
		{
			// The table is built again on each call, with ids 1 to 3 matching the range m_Id is
			// drawn from.
			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(int));
			table.Columns.Add("name", typeof(string)).Caption = "Stanice";
			table.Rows.Add(1, "Praha");
			table.Rows.Add(2, "Brno");
			table.Rows.Add(3, "Ostrava");

			// A form shown with ShowDialog is not disposed on closing, so using releases it once
			// Id has been read.
			using (frmSelection frm = new frmSelection("Vyberte stanici", table, m_Id))
			{
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					m_Id = frm.Id;
					Log("Vybráno id " + m_Id);
				}
				else
					Log("Výběr bez změny (id " + m_Id + ")");
			}
		}

		void Log(string text)
		{
			lisLog.Items.Add(text);
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
