// Stand-in for ComponentOne's C1Command (C1.Win.C1Command), written from this repository's callers only
// (ISOTranslator Form1 and frmOperationChangeData). It is not ComponentOne's code. Commands are shown on Windows
// Forms' own bars: C1MainMenu is a MenuStrip, C1ToolBar a ToolStrip, C1ContextMenu a ContextMenuStrip.
// Each link to a command becomes a ToolStrip item that follows the command's text, image, enabled state
// and tool tip; a command's Shortcut works as a key on the C1CommandHolder's Owner form.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	[Flags] public enum ButtonLookFlags { Default = 0, Text = 1, Image = 2, TextAndImage = 3 }

	public delegate void ClickEventHandler(object sender, ClickEventArgs e);

	public class ClickEventArgs : EventArgs
	{
		public ClickEventArgs(C1CommandLink callerLink) { CallerLink = callerLink; }
		/// <summary>The link clicked on a bar; null for PerformClick and shortcut keys.</summary>
		public C1CommandLink CallerLink { get; private set; }
	}

	public class C1Command : Component
	{
		internal readonly List<ToolStripItem> m_Items = new List<ToolStripItem>();
		string m_Text, m_ToolTipText;
		Image m_Image;
		Icon m_Icon;
		Shortcut m_Shortcut;
		bool m_Enabled = true;

		public event ClickEventHandler Click;
		public string Name { get; set; }
		public object UserData { get; set; }
		public string Text { get { return m_Text; } set { m_Text = value; ShowAll(); } }
		public Image Image { get { return m_Image; } set { m_Image = value; ShowAll(); } }
		public Icon Icon { get { return m_Icon; } set { m_Icon = value; ShowAll(); } }
		public Shortcut Shortcut { get { return m_Shortcut; } set { m_Shortcut = value; ShowAll(); } }
		public string ToolTipText { get { return m_ToolTipText; } set { m_ToolTipText = value; ShowAll(); } }
		public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; ShowAll(); } }

		/// <summary>Raises Click when the command is enabled.</summary>
		public void PerformClick() { OnClick(null); }

		internal void OnClick(C1CommandLink link)
		{
			if (m_Enabled && Click != null) Click(this, new ClickEventArgs(link));
		}

		void ShowAll()
		{
			m_Items.RemoveAll(i => i.Owner == null);
			foreach (ToolStripItem item in m_Items) Show(item);
		}

		void Show(ToolStripItem item)
		{
			C1CommandLink link = (C1CommandLink)item.Tag;
			item.Text = m_Text;
			item.Image = m_Image ?? (m_Icon == null ? null : m_Icon.ToBitmap());
			item.Enabled = m_Enabled;
			item.ToolTipText = link.ToolTipText ?? m_ToolTipText;
			ToolStripMenuItem menuItem = item as ToolStripMenuItem;
			if (menuItem != null && m_Shortcut != Shortcut.None) menuItem.ShortcutKeyDisplayString = new KeysConverter().ConvertToString((Keys)m_Shortcut);
			C1ToolBar bar = item.Owner as C1ToolBar;
			if (bar != null)
			{
				ButtonLookFlags look = link.ButtonLook != ButtonLookFlags.Default ? link.ButtonLook : bar.ButtonLookHorz;
				item.DisplayStyle = look == ButtonLookFlags.Text ? ToolStripItemDisplayStyle.Text
					: look == ButtonLookFlags.Image ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
			}
		}

		/// <summary>Makes the items of a bar or menu from its links; a separator goes before each Delimiter link.</summary>
		internal static void Fill(ToolStripItemCollection items, C1CommandLinks links, bool menu)
		{
			items.Clear();
			foreach (C1CommandLink link in links)
			{
				C1Command command = link.Command;
				if (command == null) continue;
				if (link.Delimiter && items.Count > 0) items.Add(new ToolStripSeparator());
				C1CommandMenu subMenu = command as C1CommandMenu;
				ToolStripItem item = menu ? new ToolStripMenuItem() : subMenu != null ? new ToolStripDropDownButton() : (ToolStripItem)new ToolStripButton();
				item.Tag = link;
				if (subMenu != null) Fill(((ToolStripDropDownItem)item).DropDownItems, subMenu.CommandLinks, true);
				else item.Click += delegate { command.OnClick(link); };
				items.Add(item);
				command.m_Items.Add(item);
				command.Show(item);
			}
		}
	}

	public class C1CommandMenu : C1Command
	{
		public C1CommandMenu() { CommandLinks = new C1CommandLinks(Refill); }
		public C1CommandLinks CommandLinks { get; private set; }

		internal virtual void Refill()
		{
			m_Items.RemoveAll(i => i.Owner == null);
			foreach (ToolStripItem item in m_Items) Fill(((ToolStripDropDownItem)item).DropDownItems, CommandLinks, true);
		}
	}

	public class C1ContextMenu : C1CommandMenu
	{
		internal readonly ContextMenuStrip m_Strip = new ContextMenuStrip();
		public event EventHandler Popup;
		public C1ContextMenu()
		{
			m_Strip.Opening += delegate { if (Popup != null) Popup(this, EventArgs.Empty); };
		}
		internal override void Refill() { Fill(m_Strip.Items, CommandLinks, true); }
	}

	public class C1CommandLink : Component
	{
		internal C1CommandLinks m_Owner;
		C1Command m_Command;
		bool m_Delimiter;
		string m_ToolTipText;
		ButtonLookFlags m_ButtonLook;

		public C1CommandLink() { }
		public C1CommandLink(C1Command command) { m_Command = command; }
		public C1Command Command { get { return m_Command; } set { m_Command = value; Changed(); } }
		/// <summary>A separator before the link.</summary>
		public bool Delimiter { get { return m_Delimiter; } set { m_Delimiter = value; Changed(); } }
		public string ToolTipText { get { return m_ToolTipText; } set { m_ToolTipText = value; Changed(); } }
		public ButtonLookFlags ButtonLook { get { return m_ButtonLook; } set { m_ButtonLook = value; Changed(); } }
		/// <summary>The designer's order of the links; they are shown in the order they were added.</summary>
		public int SortOrder { get; set; }

		void Changed()
		{
			if (m_Owner != null) m_Owner.m_Changed();
		}
	}

	public class C1CommandLinks : Collection<C1CommandLink>
	{
		internal readonly Action m_Changed;
		internal C1CommandLinks(Action changed) { m_Changed = changed; }
		public void AddRange(C1CommandLink[] links)
		{
			foreach (C1CommandLink link in links) Add(link);
		}
		protected override void InsertItem(int index, C1CommandLink item)
		{
			item.m_Owner = this;
			base.InsertItem(index, item);
			m_Changed();
		}
	}

	public class C1MainMenu : MenuStrip
	{
		public C1MainMenu() { CommandLinks = new C1CommandLinks(() => C1Command.Fill(Items, CommandLinks, true)); }
		public C1CommandLinks CommandLinks { get; private set; }
		public C1CommandHolder CommandHolder { get; set; }
	}

	public class C1ToolBar : ToolStrip
	{
		ButtonLookFlags m_ButtonLookHorz = ButtonLookFlags.Image;
		public C1ToolBar() { CommandLinks = new C1CommandLinks(() => C1Command.Fill(Items, CommandLinks, false)); }
		public C1CommandLinks CommandLinks { get; private set; }
		public C1CommandHolder CommandHolder { get; set; }
		/// <summary>How buttons show (Image unless set); a link's own ButtonLook wins.</summary>
		public ButtonLookFlags ButtonLookHorz
		{
			get { return m_ButtonLookHorz; }
			set { m_ButtonLookHorz = value; C1Command.Fill(Items, CommandLinks, false); }
		}
		public bool Movable
		{
			get { return GripStyle == ToolStripGripStyle.Visible; }
			set { GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden; }
		}
	}

	/// <summary>Holds the commands of a form; their shortcut keys work on the Owner form, those of the
	/// focused control's context menu first.</summary>
	public class C1CommandHolder : Component, ISupportInitialize
	{
		Form m_Owner;
		public C1CommandHolder() { Commands = new List<C1Command>(); }
		public List<C1Command> Commands { get; private set; }
		public bool SmoothImages { get; set; }
		public Form Owner
		{
			get { return m_Owner; }
			set
			{
				m_Owner = value;
				m_Owner.KeyPreview = true;
				m_Owner.KeyDown += Owner_KeyDown;
			}
		}

		/// <summary>A text box's own Undo/Cut/Paste menu would come first under Mono, so it is taken off.</summary>
		public void SetC1ContextMenu(Control control, C1ContextMenu menu)
		{
			control.ContextMenu = null;
			control.ContextMenuStrip = menu.m_Strip;
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		void Owner_KeyDown(object sender, KeyEventArgs e)
		{
			C1Command command = null;
			for (Control control = m_Owner.ActiveControl; control != null && command == null; control = control.Parent)
			{
				foreach (C1Command menu in Commands)
				{
					if (menu is C1ContextMenu && control.ContextMenuStrip == ((C1ContextMenu)menu).m_Strip) command = Find(new C1Command[] { menu }, e.KeyData);
				}
			}
			command = command ?? Find(Commands, e.KeyData);
			if (command != null && command.Enabled)
			{
				command.PerformClick();
				e.Handled = e.SuppressKeyPress = true;
			}
		}

		static C1Command Find(IEnumerable<C1Command> commands, Keys keys)
		{
			foreach (C1Command command in commands)
			{
				if (command == null) continue;
				if (command.Shortcut != Shortcut.None && (Keys)command.Shortcut == keys) return command;
				C1CommandMenu menu = command as C1CommandMenu;
				C1Command found = menu == null ? null : Find(new List<C1CommandLink>(menu.CommandLinks).ConvertAll(l => l.Command), keys);
				if (found != null) return found;
			}
			return null;
		}
	}
}
