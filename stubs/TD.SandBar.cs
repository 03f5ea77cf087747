// A small working replacement for the outside TD.SandBar library, which no package registry serves.
// Written from the program's use of it and built on real Windows Forms controls; it holds only the
// members that the program calls. Docking by drag, tearing off and saved layouts are not offered:
// the properties that set them are kept and do nothing more.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>A live list that tells its owner whenever an item is added or removed.</summary>
	public class ItemCollection<T> : Collection<T>
	{
		private readonly Action changed;

		internal ItemCollection(Action changed)
		{
			this.changed = changed;
		}

		public void AddRange(T[] items)
		{
			foreach(T item in items)
				Add(item);
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			changed();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			changed();
		}
	}

	/// <summary>The common base of the items put into a bar's Buttons; each one is shown by a ToolStripItem.</summary>
	public class ToolbarItemBase : Component
	{
		internal readonly ToolStripItem Item;
		public event EventHandler Activate;
		public bool BeginGroup;

		internal ToolbarItemBase(ToolStripItem item)
		{
			Item = item;
			Item.Click += delegate { if(Activate != null) Activate(this, EventArgs.Empty); };
		}

		public string Text
		{
			get { return Item.Text; }
			set { Item.Text = value; }
		}

		public bool Visible
		{
			get { return Item.Available; }
			set { Item.Available = value; }
		}
	}

	public class LabelItem : ToolbarItemBase
	{
		public LabelItem() : base(new ToolStripLabel()) {}
	}

	public class Padding
	{
		public int Left, Top, Right, Bottom;
	}

	/// <summary>Hosts a real ComboBox on a ToolBar.</summary>
	public class ComboBoxItem : ToolbarItemBase
	{
		public readonly Padding Padding = new Padding();

		public ComboBoxItem() : base(new ToolStripComboBox()) {}

		public ComboBox ComboBox
		{
			get { return ((ToolStripComboBox)Item).ComboBox; }
		}

		public ComboBox.ObjectCollection Items
		{
			get { return ComboBox.Items; }
		}

		public ComboBoxStyle DropDownStyle
		{
			get { return ComboBox.DropDownStyle; }
			set { ComboBox.DropDownStyle = value; }
		}

		public int ControlWidth
		{
			get { return Item.Width; }
			set { Item.Width = value; }
		}
	}

	public class ButtonItem : ToolbarItemBase
	{
		private Icon icon;

		public ButtonItem() : base(new ToolStripButton()) {}

		public Icon Icon
		{
			get { return icon; }
			set { icon = value; Item.Image = value == null ? null : value.ToBitmap(); }
		}

		public bool Checked
		{
			get { return ((ToolStripButton)Item).Checked; }
			set { ((ToolStripButton)Item).Checked = value; }
		}
	}

	public class MenuButtonItem : ToolbarItemBase
	{
		public int ImageIndex = -1;

		public MenuButtonItem() : base(new ToolStripMenuItem()) {}

		public bool Checked
		{
			get { return ((ToolStripMenuItem)Item).Checked; }
			set { ((ToolStripMenuItem)Item).Checked = value; }
		}
	}

	/// <summary>A menu of the menu bar: its MenuItems drop down when it is clicked.</summary>
	public class MenuBarItem : ToolbarItemBase
	{
		public readonly ItemCollection<MenuButtonItem> MenuItems;
		internal MenuBar Bar;

		public MenuBarItem() : base(new ToolStripMenuItem())
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)Item;
			MenuItems = new ItemCollection<MenuButtonItem>(delegate { Fill(menu.DropDownItems); });
			menu.DropDownOpening += delegate { Fill(menu.DropDownItems); };
		}

		/// <summary>Puts the MenuItems into a drop-down as they stand now: groups, checks and pictures.</summary>
		internal void Fill(ToolStripItemCollection target)
		{
			ImageList images = Bar == null ? null : Bar.ImageList;
			target.Clear();
			foreach(MenuButtonItem item in MenuItems)
			{
				if(item.BeginGroup && target.Count > 0)
					target.Add(new ToolStripSeparator());
				bool hasImage = images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count;
				item.Item.Image = hasImage ? images.Images[item.ImageIndex] : null;
				target.Add(item.Item);
			}
		}
	}

	/// <summary>A menu that MenuBar.SetSandBarMenu makes a control's right-click menu.</summary>
	public class ContextMenuBarItem : MenuBarItem
	{
	}

	public class MenuBar : MenuStrip
	{
		public readonly ItemCollection<ToolbarItemBase> Buttons;
		public Guid Guid;

		public MenuBar()
		{
			Dock = DockStyle.None;
			AutoSize = false;
			Buttons = new ItemCollection<ToolbarItemBase>(delegate
			{
				Items.Clear();
				foreach(MenuBarItem item in Buttons)
				{
					item.Bar = this;
					if(!(item is ContextMenuBarItem))
						Items.Add(item.Item);
				}
			});
		}

		public void SetSandBarMenu(Control control, ContextMenuBarItem item)
		{
			item.Bar = this;
			ContextMenuStrip menu = new ContextMenuStrip();
			item.Fill(menu.Items);
			menu.Opening += delegate { item.Fill(menu.Items); };
			control.ContextMenuStrip = menu;
		}
	}

	public class ToolBar : ToolStrip
	{
		public readonly ItemCollection<ToolbarItemBase> Buttons;
		public Guid Guid;
		public bool AddRemoveButtonsVisible, DrawActionsButton, Movable;
		public int DockLine;

		public ToolBar()
		{
			Dock = DockStyle.None;
			AutoSize = false;
			GripStyle = ToolStripGripStyle.Hidden;
			Buttons = new ItemCollection<ToolbarItemBase>(delegate
			{
				Items.Clear();
				foreach(ToolbarItemBase item in Buttons)
					Items.Add(item.Item);
			});
		}
	}

	public class SandBarManager : Component
	{
		public Form OwnerForm;
		public ToolBarContainer TopContainer, BottomContainer, LeftContainer, RightContainer;
	}

	/// <summary>Docks on the owner form and shows its bars one under another, each as wide as itself.</summary>
	public class ToolBarContainer : Panel
	{
		public SandBarManager Manager;

		protected override void OnLayout(LayoutEventArgs e)
		{
			int top = 0;
			for(int i = 0; i < Controls.Count; i++)
			{
				Control bar = Controls[i];
				if(!bar.Visible)
					continue;
				bar.SetBounds(0, top, Width, bar.Height);
				top += bar.Height;
			}
		}
	}

	public class ContainerBarClientPanel : Panel
	{
	}

	/// <summary>
	/// A panel with its Text as a caption, its Buttons in a row under the caption when it has any,
	/// and its ContainerBarClientPanel filling the rest.
	/// </summary>
	public class ContainerBar : Panel
	{
		private const int CaptionHeight = 24;
		private readonly ToolStrip row = new ToolStrip();
		public readonly ItemCollection<ToolbarItemBase> Buttons;
		public Guid Guid;
		public bool AddRemoveButtonsVisible, AllowHorizontalDock, AllowVerticalDock, Closable, DrawActionsButton, Movable, Resizable, Tearable;
		public int MinimumDepth, MaximumDepth;

		public ContainerBar()
		{
			row.Dock = DockStyle.None;
			row.AutoSize = false;
			row.GripStyle = ToolStripGripStyle.Hidden;
			row.Visible = false;
			Controls.Add(row);
			Buttons = new ItemCollection<ToolbarItemBase>(delegate
			{
				row.Items.Clear();
				foreach(ToolbarItemBase item in Buttons)
					row.Items.Add(item.Item);
				row.Visible = Buttons.Count > 0;
				PerformLayout();
			});
		}

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Invalidate(); }
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			int top = CaptionHeight + 4;
			if(row.Visible)
			{
				row.SetBounds(3, top - 2, Width - 6, CaptionHeight);
				top += CaptionHeight;
			}
			foreach(Control c in Controls)
				if(c is ContainerBarClientPanel)
					c.SetBounds(3, top, Width - 6, Height - top - 3);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, Width, CaptionHeight);
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 8, CaptionHeight), SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter);
		}
	}
}
