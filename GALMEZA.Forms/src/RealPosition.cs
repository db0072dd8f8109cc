using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using GALMEZA.Library;

namespace GALMEZA.Forms
{
	/// <summary>
	/// Pamatuje si polohu a velikost formuláře (u jiného prvku jen velikost) v registrech uživatele
	/// (MyRegistry.UserAppDataRegistry\RealPosition\formulář[\prvek]) a obnoví ji při dalším zobrazení.
	/// </summary>
	public class RealPosition : Component
	{
		public RealPosition(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// The values are read when the control's form loads and written when it closes.
		/// </summary>
		public void SetRestoreLocation(Control control, bool restore)
		{
			control.HandleCreated -= new EventHandler(control_HandleCreated);
			if (restore)
				control.HandleCreated += new EventHandler(control_HandleCreated);
		}

		private void control_HandleCreated(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			control.HandleCreated -= new EventHandler(control_HandleCreated);
			Form form = control as Form;
			if (form == null)
				form = control.FindForm();
			if (form == null)
				return;
			string keyName = "RealPosition\\" + form.Name + (control == form ? "" : "\\" + control.Name);

			// Load comes after the form's auto scaling and start position, which would otherwise change the restored values.
			form.Load += delegate
			{
				using (RegistryKey rk = MyRegistry.UserAppDataRegistry.CreateSubKey(keyName))
				{
					if (rk.GetValue("Width") == null)
						return;
					if (control == form)
					{
						form.StartPosition = FormStartPosition.Manual;
						control.Location = new System.Drawing.Point((int)rk.GetValue("Left"), (int)rk.GetValue("Top"));
					}
					control.Size = new System.Drawing.Size((int)rk.GetValue("Width"), (int)rk.GetValue("Height"));
				}
			};

			form.FormClosed += delegate
			{
				if (control == form && form.WindowState != FormWindowState.Normal)
					return;
				using (RegistryKey rk = MyRegistry.UserAppDataRegistry.CreateSubKey(keyName))
				{
					rk.SetValue("Left", control.Left);
					rk.SetValue("Top", control.Top);
					rk.SetValue("Width", control.Width);
					rk.SetValue("Height", control.Height);
				}
			};
		}
	}
}
