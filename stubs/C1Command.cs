// Stand-in for the ComponentOne C1Command library (namespace C1.Win.C1Command): command-based
// main menu, toolbars and toolbar dock, with only the types and members ParentForm uses.
// Built from scratch on WinForms ToolStrips: C1MainMenu is a MenuStrip, C1ToolBar a ToolStrip,
// C1CommandDock a panel that lays its toolbars out in rows. Every link becomes a menu item or
// toolbar button that follows its command's Text, Enabled, Visible, image and tooltip at all
// times; clicking it raises the command's Click with the command as sender.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	/// <summary>
	/// What a link's button shows when its command has an image.
	/// </summary>
	[Flags]
	public enum ButtonLookFlags
	{
		Default = 0,
		Text = 1,
		Image = 2,
		TextAndImage = 3
	}

	/// <summary>
	/// Arguments of a command's Click.
	/// </summary>
	public class ClickEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Handler of a command's Click; the sender is the command.
	/// </summary>
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);

	/// <summary>
	/// The state every command shows: text, tooltip, image, enabled and visible. Each change
	/// raises CommandChanged so that the items showing the command update at once.
	/// </summary>
	public abstract class CommandBase : Component
	{
		private string text = "";
		private string toolTipText = "";
		private bool enabled = true;
		private bool visible = true;
		private int imageIndex = -1;
		private Image image;

		internal event EventHandler CommandChanged;

		public string Name { get; set; }

		public bool ShowTextAsToolTip { get; set; } = true;

		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? ""; this.OnCommandChanged(); }
		}

		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value ?? ""; this.OnCommandChanged(); }
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; this.OnCommandChanged(); }
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.OnCommandChanged(); }
		}

		/// <summary>
		/// Index in the holder's ImageList; -1 for none.
		/// </summary>
		public int ImageIndex
		{
			get { return this.imageIndex; }
			set { this.imageIndex = value; this.OnCommandChanged(); }
		}

		public Image Image
		{
			get { return this.image; }
			set { this.image = value; this.OnCommandChanged(); }
		}

		internal void OnCommandChanged()
		{
			if (this.CommandChanged != null)
			{
				this.CommandChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The command's own Image, else the holder's image at ImageIndex when the list has it.
		/// </summary>
		internal Image GetImage(C1CommandHolder holder)
		{
			if (this.image != null)
			{
				return this.image;
			}
			if (holder != null && holder.ImageList != null && this.imageIndex >= 0 && this.imageIndex < holder.ImageList.Images.Count)
			{
				return holder.ImageList.Images[this.imageIndex];
			}
			return null;
		}
	}

	/// <summary>
	/// A command that can be clicked.
	/// </summary>
	public class C1Command : CommandBase
	{
		public event ClickEventHandler Click;

		/// <summary>
		/// Raises Click with this command as sender, unless the command is disabled.
		/// </summary>
		public void PerformClick()
		{
			if (this.Enabled && this.Click != null)
			{
				this.Click(this, new ClickEventArgs());
			}
		}
	}

	/// <summary>
	/// A command that opens a submenu of links.
	/// </summary>
	public class C1CommandMenu : C1Command
	{
		private C1CommandLinks commandLinks = new C1CommandLinks();

		public C1CommandLinks CommandLinks
		{
			get { return this.commandLinks; }
		}
	}

	/// <summary>
	/// Stands in a menu for the list of the holder Owner's open MDI children; choosing one
	/// activates it.
	/// </summary>
	public class C1CommandMdiList : C1Command
	{
	}

	/// <summary>
	/// Places a command on a menu or toolbar. Text, when set, replaces the command's text there.
	/// </summary>
	public class C1CommandLink : Component
	{
		private C1Command command;
		private bool delimiter;
		private string text = "";
		private ButtonLookFlags buttonLook = ButtonLookFlags.Default;

		internal event EventHandler LinkChanged;

		public C1Command Command
		{
			get { return this.command; }
			set { this.command = value; this.OnLinkChanged(); }
		}

		/// <summary>
		/// Puts a separator before this link.
		/// </summary>
		public bool Delimiter
		{
			get { return this.delimiter; }
			set { this.delimiter = value; this.OnLinkChanged(); }
		}

		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? ""; this.OnLinkChanged(); }
		}

		public ButtonLookFlags ButtonLook
		{
			get { return this.buttonLook; }
			set { this.buttonLook = value; this.OnLinkChanged(); }
		}

		private void OnLinkChanged()
		{
			if (this.LinkChanged != null)
			{
				this.LinkChanged(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// The links of a menu or toolbar. Changed fires when a link is added or removed, or when a
	/// link's own settings change, so that the items built from them are rebuilt.
	/// </summary>
	public class C1CommandLinks : Collection<C1CommandLink>
	{
		internal event EventHandler Changed;

		public void AddRange(C1CommandLink[] links)
		{
			foreach (C1CommandLink link in links)
			{
				this.Add(link);
			}
		}

		protected override void InsertItem(int index, C1CommandLink item)
		{
			base.InsertItem(index, item);
			item.LinkChanged += this.OnChanged;
			this.OnChanged(this, EventArgs.Empty);
		}

		protected override void SetItem(int index, C1CommandLink item)
		{
			this[index].LinkChanged -= this.OnChanged;
			base.SetItem(index, item);
			item.LinkChanged += this.OnChanged;
			this.OnChanged(this, EventArgs.Empty);
		}

		protected override void RemoveItem(int index)
		{
			this[index].LinkChanged -= this.OnChanged;
			base.RemoveItem(index);
			this.OnChanged(this, EventArgs.Empty);
		}

		protected override void ClearItems()
		{
			foreach (C1CommandLink link in this)
			{
				link.LinkChanged -= this.OnChanged;
			}
			base.ClearItems();
			this.OnChanged(this, EventArgs.Empty);
		}

		private void OnChanged(object sender, EventArgs e)
		{
			if (this.Changed != null)
			{
				this.Changed(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// The commands of a holder, in the order they were added.
	/// </summary>
	public class C1Commands : Collection<CommandBase>
	{
		public void AddRange(CommandBase[] commands)
		{
			foreach (CommandBase command in commands)
			{
				this.Add(command);
			}
		}

		/// <summary>
		/// Position of the command (an event's sender), or -1.
		/// </summary>
		public int IndexOf(object command)
		{
			CommandBase cb = command as CommandBase;
			return cb == null ? -1 : base.IndexOf(cb);
		}
	}

	/// <summary>
	/// Holds the commands, the image list their ImageIndex refers to, and the form that owns them
	/// (whose MDI children C1CommandMdiList shows).
	/// </summary>
	public class C1CommandHolder : Component, ISupportInitialize
	{
		private C1Commands commands = new C1Commands();
		private ImageList imageList;

		public C1Commands Commands
		{
			get { return this.commands; }
		}

		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				this.imageList = value;
				foreach (CommandBase command in this.commands)
				{
					command.OnCommandChanged();
				}
			}
		}

		public Form Owner { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>
	/// The form's main menu: one top-level entry per link.
	/// </summary>
	public class C1MainMenu : MenuStrip
	{
		private C1CommandLinks commandLinks = new C1CommandLinks();
		private C1CommandHolder commandHolder;

		public C1MainMenu()
		{
			this.commandLinks.Changed += delegate { this.Rebuild(); };
		}

		public C1CommandLinks CommandLinks
		{
			get { return this.commandLinks; }
		}

		public C1CommandHolder CommandHolder
		{
			get { return this.commandHolder; }
			set { this.commandHolder = value; this.Rebuild(); }
		}

		private void Rebuild()
		{
			CommandItems.Fill(this.Items, this.commandLinks, this.commandHolder, false);
		}
	}

	/// <summary>
	/// A toolbar: one button per link.
	/// </summary>
	public class C1ToolBar : ToolStrip
	{
		private C1CommandLinks commandLinks = new C1CommandLinks();
		private C1CommandHolder commandHolder;

		public C1ToolBar()
		{
			this.Dock = DockStyle.None;
			this.AutoSize = true;
			this.GripStyle = ToolStripGripStyle.Hidden;
			this.commandLinks.Changed += delegate { this.Rebuild(); };
		}

		public C1CommandLinks CommandLinks
		{
			get { return this.commandLinks; }
		}

		public C1CommandHolder CommandHolder
		{
			get { return this.commandHolder; }
			set { this.commandHolder = value; this.Rebuild(); }
		}

		private void Rebuild()
		{
			CommandItems.Fill(this.Items, this.commandLinks, this.commandHolder, true);
		}
	}

	/// <summary>
	/// A strip that holds toolbars side by side, in the order of their Location, wrapping to a
	/// new row when the form is too narrow; its height follows the rows.
	/// </summary>
	public class C1CommandDock : Panel, ISupportInitialize
	{
		public int Id { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			// Toolbars by position (then by their order in Controls); laying them out in that
			// order keeps the same order next time.
			List<Control> bars = new List<Control>();
			foreach (Control c in this.Controls)
			{
				bars.Add(c);
			}
			Control[] ordered = bars.ToArray();
			Array.Sort(ordered, delegate(Control a, Control b)
			{
				if (a.Top != b.Top)
				{
					return a.Top.CompareTo(b.Top);
				}
				if (a.Left != b.Left)
				{
					return a.Left.CompareTo(b.Left);
				}
				return bars.IndexOf(a).CompareTo(bars.IndexOf(b));
			});
			int x = 0;
			int y = 0;
			int rowHeight = 0;
			foreach (Control bar in ordered)
			{
				if (x > 0 && x + bar.Width > this.ClientSize.Width)
				{
					x = 0;
					y += rowHeight;
					rowHeight = 0;
				}
				bar.Location = new Point(x, y);
				x += bar.Width;
				rowHeight = Math.Max(rowHeight, bar.Height);
			}
			int height = y + rowHeight;
			if (bars.Count > 0 && this.Height != height)
			{
				this.Height = height;
			}
		}
	}

	/// <summary>
	/// Builds the ToolStrip items for a list of links.
	/// </summary>
	internal static class CommandItems
	{
		/// <summary>
		/// Replaces the items with one per link (a separator first for a Delimiter link); in a
		/// menu, a C1CommandMdiList link becomes one entry per open MDI child.
		/// </summary>
		internal static void Fill(ToolStripItemCollection items, C1CommandLinks links, C1CommandHolder holder, bool toolBar)
		{
			ToolStripItem[] old = new ToolStripItem[items.Count];
			items.CopyTo(old, 0);
			items.Clear();
			foreach (ToolStripItem item in old)
			{
				item.Dispose();
			}
			foreach (C1CommandLink link in links)
			{
				if (link.Command == null)
				{
					continue;
				}
				if (!toolBar && link.Command is C1CommandMdiList)
				{
					AddMdiList(items, link, holder);
					continue;
				}
				if (link.Delimiter && items.Count > 0)
				{
					items.Add(new ToolStripSeparator());
				}
				if (toolBar)
				{
					items.Add(new CommandButton(link, holder));
				}
				else
				{
					items.Add(new CommandMenuItem(link, holder));
				}
			}
		}

		private static void AddMdiList(ToolStripItemCollection items, C1CommandLink link, C1CommandHolder holder)
		{
			Form owner = holder == null ? null : holder.Owner;
			if (owner == null || !link.Command.Visible || owner.MdiChildren.Length == 0)
			{
				return;
			}
			if (link.Delimiter && items.Count > 0)
			{
				items.Add(new ToolStripSeparator());
			}
			int n = 1;
			foreach (Form child in owner.MdiChildren)
			{
				ToolStripMenuItem item = new ToolStripMenuItem("&" + n + " " + child.Text);
				item.Checked = child == owner.ActiveMdiChild;
				item.Enabled = link.Command.Enabled;
				item.Click += delegate { child.Activate(); };
				items.Add(item);
				n++;
			}
		}

		/// <summary>
		/// The text a link shows: the link's own text, else the command's, else (when asked, for
		/// buttons) its tooltip.
		/// </summary>
		internal static string GetText(C1CommandLink link, C1Command command, bool orToolTip)
		{
			if (link.Text.Length > 0)
			{
				return link.Text;
			}
			if (command.Text.Length > 0 || !orToolTip)
			{
				return command.Text;
			}
			return command.ToolTipText;
		}

		/// <summary>
		/// Shows the link's command on the item: text and/or image as ButtonLook says (text alone
		/// when there is no image), enabled, visible, tooltip.
		/// </summary>
		internal static void Show(ToolStripItem item, C1CommandLink link, C1Command command, C1CommandHolder holder, ButtonLookFlags defaultLook)
		{
			Image image = command.GetImage(holder);
			ButtonLookFlags look = link.ButtonLook == ButtonLookFlags.Default ? defaultLook : link.ButtonLook;
			item.Text = GetText(link, command, item is ToolStripButton);
			item.Image = image;
			if (image == null || look == ButtonLookFlags.Text)
			{
				item.DisplayStyle = ToolStripItemDisplayStyle.Text;
			}
			else if (look == ButtonLookFlags.Image)
			{
				item.DisplayStyle = ToolStripItemDisplayStyle.Image;
			}
			else
			{
				item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			}
			item.Enabled = command.Enabled;
			item.Available = command.Visible;
			if (command.ToolTipText.Length > 0)
			{
				item.ToolTipText = command.ToolTipText;
			}
			else
			{
				item.ToolTipText = command.ShowTextAsToolTip ? GetText(link, command, false) : null;
			}
		}
	}

	/// <summary>
	/// A menu entry for a link; a C1CommandMenu link gets a submenu of its links, rebuilt each
	/// time it opens (so an MDI list in it is current).
	/// </summary>
	internal class CommandMenuItem : ToolStripMenuItem
	{
		private C1CommandLink link;
		private C1Command command;
		private C1CommandHolder holder;
		private C1CommandMenu menu;

		internal CommandMenuItem(C1CommandLink link, C1CommandHolder holder)
		{
			this.link = link;
			this.command = link.Command;
			this.holder = holder;
			this.menu = this.command as C1CommandMenu;
			this.command.CommandChanged += this.OnCommandChanged;
			if (this.menu != null)
			{
				this.menu.CommandLinks.Changed += this.OnMenuChanged;
				this.FillMenu();
			}
			this.OnCommandChanged(null, EventArgs.Empty);
		}

		private void OnCommandChanged(object sender, EventArgs e)
		{
			CommandItems.Show(this, this.link, this.command, this.holder, ButtonLookFlags.TextAndImage);
		}

		private void OnMenuChanged(object sender, EventArgs e)
		{
			this.FillMenu();
		}

		private void FillMenu()
		{
			CommandItems.Fill(this.DropDownItems, this.menu.CommandLinks, this.holder, false);
		}

		protected override void OnDropDownShow(EventArgs e)
		{
			if (this.menu != null)
			{
				this.FillMenu();
			}
			base.OnDropDownShow(e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (this.menu == null)
			{
				this.command.PerformClick();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.command.CommandChanged -= this.OnCommandChanged;
				if (this.menu != null)
				{
					this.menu.CommandLinks.Changed -= this.OnMenuChanged;
				}
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A toolbar button for a link.
	/// </summary>
	internal class CommandButton : ToolStripButton
	{
		private C1CommandLink link;
		private C1Command command;
		private C1CommandHolder holder;

		internal CommandButton(C1CommandLink link, C1CommandHolder holder)
		{
			this.link = link;
			this.command = link.Command;
			this.holder = holder;
			this.command.CommandChanged += this.OnCommandChanged;
			this.OnCommandChanged(null, EventArgs.Empty);
		}

		private void OnCommandChanged(object sender, EventArgs e)
		{
			CommandItems.Show(this, this.link, this.command, this.holder, ButtonLookFlags.Image);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			this.command.PerformClick();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.command.CommandChanged -= this.OnCommandChanged;
			}
			base.Dispose(disposing);
		}
	}
}
