// Stand-in for DevComponents DotNetBar's TabStrip (commercial, not served by any registry): only the members BTPageManager uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public enum eTabStripStyle { Flat, VS2005, Office2007Document }

	// FixedWithNavigationBox sizes each tab to its text (the stand-in draws no navigation box).
	public enum eTabLayoutType { FixedWithNavigationBox, FitContainer }

	public enum eTabStripAlignment { Top, Bottom }

	// The Hot colours are kept for callers that set them; the stand-in does no hover tracking.
	public class TabColorScheme
	{
		public eTabStripStyle Style { get; set; }
		public Color TabBackground { get; set; } = SystemColors.Control;
		public Color TabItemBackground { get; set; } = SystemColors.ControlLight;
		public Color TabItemBorder { get; set; } = SystemColors.ControlDark;
		public Color TabItemText { get; set; } = SystemColors.ControlText;
		public Color TabItemHotBackground { get; set; } = SystemColors.ControlLightLight;
		public Color TabItemHotBackground2 { get; set; } = SystemColors.ControlLight;
		public Color TabItemHotBorder { get; set; } = SystemColors.ControlDark;
		public Color TabItemSelectedBackground { get; set; } = SystemColors.Window;
		public Color TabItemSelectedBackground2 { get; set; } = SystemColors.Window;
		public Color TabItemSelectedBorder { get; set; } = SystemColors.ControlDarkDark;
	}

	public class TabItem
	{
		private string text = "";
		internal TabStrip Owner;

		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? "";
				if (Owner != null)
				{
					Owner.Invalidate();
				}
			}
		}
	}

	public class TabsCollection
	{
		private readonly TabStrip owner;
		internal readonly List<TabItem> List = new List<TabItem>();

		internal TabsCollection(TabStrip owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return List.Count; }
		}

		public TabItem this[int index]
		{
			get { return List[index]; }
		}

		public void Add(TabItem tab)
		{
			tab.Owner = owner;
			List.Add(tab);
			owner.Invalidate();
		}

		public void RemoveAt(int index)
		{
			TabItem tab = List[index];
			List.RemoveAt(index);
			tab.Owner = null;
			owner.TabRemoved(index, tab);
		}
	}

	public class TabStripTabChangedEventArgs : EventArgs
	{
		public readonly TabItem OldTab;
		public readonly TabItem NewTab;

		public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab)
		{
			OldTab = oldTab;
			NewTab = newTab;
		}
	}

	public class TabStripTabMovedEventArgs : EventArgs
	{
		public readonly TabItem Tab;
		public readonly int OldIndex;
		public readonly int NewIndex;

		public TabStripTabMovedEventArgs(TabItem tab, int oldIndex, int newIndex)
		{
			Tab = tab;
			OldIndex = oldIndex;
			NewIndex = newIndex;
		}
	}

	public class TabStrip : Control
	{
		public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
		public delegate void TabMovedEventHandler(object sender, TabStripTabMovedEventArgs e);

		public event SelectedTabChangedEventHandler SelectedTabChanged;
		public event TabMovedEventHandler TabMoved;

		private readonly TabsCollection tabs;
		private TabColorScheme colorScheme = new TabColorScheme();
		private eTabLayoutType layoutType = eTabLayoutType.FitContainer;
		private eTabStripAlignment alignment = eTabStripAlignment.Top;
		private int selected = -1;
		private int dragged = -1;

		public TabStrip()
		{
			tabs = new TabsCollection(this);
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
			DoubleBuffered = true;
		}

		public TabsCollection Tabs
		{
			get { return tabs; }
		}

		public bool CanReorderTabs { get; set; }

		public TabColorScheme ColorScheme
		{
			get { return colorScheme; }
			set { colorScheme = value ?? new TabColorScheme(); Invalidate(); }
		}

		public eTabLayoutType TabLayoutType
		{
			get { return layoutType; }
			set { layoutType = value; Invalidate(); }
		}

		public eTabStripAlignment TabAlignment
		{
			get { return alignment; }
			set { alignment = value; Invalidate(); }
		}

		public int SelectedTabIndex
		{
			get { return selected; }
			set
			{
				if (value < -1 || value >= tabs.Count)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				ChangeSelection(value);
			}
		}

		public TabItem SelectedTab
		{
			get { return selected >= 0 ? tabs[selected] : null; }
		}

		private void ChangeSelection(int index)
		{
			if (index == selected)
			{
				return;
			}
			TabItem old = SelectedTab;
			selected = index;
			Invalidate();
			if (index >= 0)
			{
				RaiseSelectedTabChanged(old);
			}
		}

		private void RaiseSelectedTabChanged(TabItem old)
		{
			if (SelectedTabChanged != null)
			{
				SelectedTabChanged(this, new TabStripTabChangedEventArgs(old, SelectedTab));
			}
		}

		internal void TabRemoved(int index, TabItem tab)
		{
			dragged = -1;
			if (index < selected)
			{
				selected--;
			}
			else if (index == selected)
			{
				selected = Math.Min(index, tabs.Count - 1);
				if (selected >= 0)
				{
					RaiseSelectedTabChanged(tab);
				}
			}
			Invalidate();
		}

		private Rectangle GetTabRect(int index)
		{
			int height = Font.Height + 8;
			int y = alignment == eTabStripAlignment.Bottom ? ClientSize.Height - height : 0;
			int x = 0;
			for (int i = 0; i <= index; i++)
			{
				int width;
				if (layoutType == eTabLayoutType.FitContainer)
				{
					width = ClientSize.Width * (i + 1) / tabs.Count - x;
				}
				else
				{
					width = TextRenderer.MeasureText(tabs[i].Text, Font).Width + 16;
				}
				if (i == index)
				{
					return new Rectangle(x, y, width, height);
				}
				x += width;
			}
			return Rectangle.Empty;
		}

		private int TabAt(Point p)
		{
			for (int i = 0; i < tabs.Count; i++)
			{
				if (GetTabRect(i).Contains(p))
				{
					return i;
				}
			}
			return -1;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TabColorScheme c = colorScheme;
			using (SolidBrush back = new SolidBrush(c.TabBackground))
			{
				e.Graphics.FillRectangle(back, ClientRectangle);
			}
			for (int i = 0; i < tabs.Count; i++)
			{
				Rectangle r = GetTabRect(i);
				r.Width--;
				r.Height--;
				if (r.Width <= 0 || r.Height <= 0)
				{
					continue;
				}
				Color back1 = c.TabItemBackground, back2 = c.TabItemBackground, border = c.TabItemBorder;
				if (i == selected)
				{
					back1 = c.TabItemSelectedBackground;
					back2 = c.TabItemSelectedBackground2;
					border = c.TabItemSelectedBorder;
				}
				float angle = alignment == eTabStripAlignment.Bottom ? 270f : 90f;
				using (LinearGradientBrush brush = new LinearGradientBrush(r, back1, back2, angle))
				using (Pen pen = new Pen(border))
				{
					e.Graphics.FillRectangle(brush, r);
					e.Graphics.DrawRectangle(pen, r);
				}
				TextRenderer.DrawText(e.Graphics, tabs[i].Text, Font, r, c.TabItemText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int index = TabAt(e.Location);
			if (e.Button == MouseButtons.Left && index >= 0)
			{
				ChangeSelection(index);
				dragged = CanReorderTabs ? index : -1;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int from = dragged;
			dragged = -1;
			int to = TabAt(e.Location);
			if (from < 0 || to < 0 || to == from)
			{
				return;
			}
			TabItem tab = tabs[from];
			TabItem current = SelectedTab;
			tabs.List.RemoveAt(from);
			tabs.List.Insert(to, tab);
			selected = tabs.List.IndexOf(current);
			Invalidate();
			if (TabMoved != null)
			{
				TabMoved(this, new TabStripTabMovedEventArgs(tab, from, to));
			}
		}
	}
}
