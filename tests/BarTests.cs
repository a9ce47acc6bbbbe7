/*
 * xUnit tests for three bar and grid controls: a tabbed page manager, a button bar and a sortable
 * grid subclass. The first two are hosted through Ui.Show, driven by public members or by raising
 * protected mouse handlers through Ui.Mouse, and checked by recording the events they raise in
 * order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calravia.common.Grids.GridEXes;
using calravia.common.Grids.Misc;
using DevComponents.DotNetBar;
using Janus.Windows.EditControls;
using Xunit;
using SortOrder = System.Windows.Forms.SortOrder;

namespace Tests
{
	public class BarTests
	{
		[Fact]
		public void PageManagerAddsSelectsRenamesMovesAndRemovesTabs ()
		{
			BTPageManager pages = new BTPageManager();
			List<string> changes = new List<string>();
			// Each selection change is recorded as "id:title", so the assertions can check both
			// which events fired and in what order.
			pages.SelectedIndexChanged += (s, e) => changes.Add(e.SelectedId + ":" + e.PageTitle);
			string moved = null;
			pages.PageMoved += (s, e) => moved = e.Tab.Text;
			using (Ui.Show(pages, 300, 40))
			{
				pages.AddPage("A");
				pages.AddPage("B");
				pages.AddPage("C");
				Assert.Equal(new[] { "0:A", "1:B", "2:C" }, changes);

				TabStrip strip = pages.UiTab;
				int y = strip.Height - 5;
				// The points sit 5 pixels above the strip's bottom edge, at one sixth and five
				// sixths of its width; with three tabs sharing the width, they fall on the first
				// and third tab.
				Point first = new Point(strip.Width / 6, y), third = new Point(strip.Width * 5 / 6, y);
				Ui.Mouse(strip, "OnMouseDown", first);
				Ui.Mouse(strip, "OnMouseUp", first);
				// A press and release on the first tab selects it, so the last recorded change
				// moves from "2:C" to "0:A".
				Assert.Equal("0:A", changes.Last());

				pages.RenameSelectedPage("Z");
				Assert.Equal("Z", pages.SelectedPageName);

				pages.CanReorderTabs = true;
				// With reordering on, pressing on the first tab and releasing over the third moves
				// the renamed tab from the front to the end.
				Ui.Mouse(strip, "OnMouseDown", first);
				Ui.Mouse(strip, "OnMouseUp", third);
				Assert.Equal("Z", moved);
				Assert.Equal(new[] { "B", "C", "Z" }, Enumerable.Range(0, 3).Select(i => strip.Tabs[i].Text));

				// After the move the order is B, C, Z, so index 1 selects C; removing it leaves Z
				// at index 1.
				pages.SelectedPageIndex = 1;
				Assert.Equal("1:C", changes.Last());
				pages.RemovePage();
				Assert.Equal("1:Z", changes.Last());
				pages.RemovePage();
				pages.RemovePage();
				// With every page removed, the selected index falls to -1.
				Assert.Equal(-1, pages.SelectedPageIndex);
			}
		}

		[Fact]
		public void ItemManagerShowsTheAskedButtonsEachRaisingItsOwnEvent ()
		{
			BTItemManager bar = new BTItemManager(BTItemManager.VisibleButtons.AddPage | BTItemManager.VisibleButtons.RemovePage | BTItemManager.VisibleButtons.RenamePage);
			List<string> clicks = new List<string>();
			bar.AddPageClick += (s, e) => clicks.Add("add");
			bar.RemovePageClick += (s, e) => clicks.Add("remove");
			bar.RenamePageClick += (s, e) => clicks.Add("rename");
			bar.PopulateClick += (s, e) => clicks.Add("populate");
			using (Ui.Show(bar, 400, 40))
			{
				// The buttons are read from the bar's first child container and include the hidden
				// ones, so the name and image checks cover every button.
				UIButton[] buttons = bar.Controls[0].Controls.OfType<UIButton>().ToArray();
				UIButton[] shown = buttons.Where(b => b.Visible).ToArray();
				Assert.Equal(new[] { "uiButtonAddPage", "uiButtonRemovePage", "uiButtonRenamePage" }, shown.Select(b => b.Name));
				Assert.All(buttons, b => Assert.Equal(new Size(24, 24), b.Image.Size));
				Assert.Equal(buttons.Length, buttons.Select(b => b.Name).Distinct().Count());

				foreach (UIButton button in shown)
					button.PerformClick();
				Assert.Equal(new[] { "add", "remove", "rename" }, clicks);

				// The test expects the fifth of the eight texts on the add-page button, while the
				// move-up button's tooltip stays an empty string.
				bar.SetToolTipTexts("a", "a2", "r", "ra", "ap", "rp", "rn", "p");
				Assert.Equal("ap", shown[0].ToolTipText);
				Assert.Equal("", buttons.Single(b => b.Name == "uiButtonMoveUp").ToolTipText);

				bar.SetRemovePageButtonEnabling(false);
				bar.SetAddPageButtonVisibility(false);
				// shown[1] is the remove button and shown[0] the add button, following the order
				// asserted above.
				Assert.False(shown[1].Enabled);
				Assert.False(shown[0].Visible);
			}
		}

		class SortingGrid : CBTGridEx
		{
			/// <summary>
			/// Exposes the protected SwitchSortOrder so the test can call it.
			/// </summary>
			public SortOrder Switch ( SortOrder order )
			{
				return SwitchSortOrder(order);
			}
		}

		[Fact]
		public void GridExTakesTheStyledLookAndSwitchesSortOrder ()
		{
			SortingGrid grid = new SortingGrid();

			Assert.Equal(Color.WhiteSmoke, grid.BackColor);
			Assert.Equal(DockStyle.Fill, grid.Dock);
			Assert.Equal(SortOrder.Descending, grid.Switch(SortOrder.Ascending));
			Assert.Equal(SortOrder.Ascending, grid.Switch(SortOrder.Descending));
			// None is switched to Descending, just like Ascending.
			Assert.Equal(SortOrder.Descending, grid.Switch(SortOrder.None));
		}
	}
}
