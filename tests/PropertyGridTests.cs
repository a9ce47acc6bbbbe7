/*
 * xUnit tests for the operations log, a property grid with status-tagged properties, and their
 * draw managers. Tip state is read from BTPropertyGrid's static provider field "vtp" through
 * Ui.Field. A tip is closed by raising OnClick on borderless open forms, whose Click handler in
 * VisualTipProvider calls HideTip. Label colours are checked by painting into bitmaps and sampling
 * pixels, and text wrapping by counting the rows that hold ink.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calravia.common.Grids.PropertyGrids;
using Skybound.VisualTips;
using VisualHint.SmartPropertyGrid;
using VisualHint.SmartPropertyGrid.Feels;
using Xunit;
using MessageType = calravia.common.Grids.PropertyGrids.PrpProtocolOperations.PrpGridMessageType;

namespace Tests
{
	public class PropertyGridTests
	{
		private static bool TipDisplayed ()
		{
			// A null instance together with the type reads the static field. IsTipDisplayed stays
			// true while the provider holds a tip form.
			return Ui.Field<VisualTipProvider>(null, typeof(BTPropertyGrid), "vtp").IsTipDisplayed;
		}

		private static void CloseTip ()
		{
			// ToArray copies the list first, because closing a form removes it from
			// Application.OpenForms while the loop is still running.
			foreach (Form tip in Application.OpenForms.Cast<Form>().Where(f => f.FormBorderStyle == FormBorderStyle.None).ToArray())
				Ui.Raise(tip, "OnClick", EventArgs.Empty);
		}

		[Fact]
		public void OperationsLogGroupsOperationsAndFiltersTheShortView ()
		{
			PrpProtocolOperations log = new PrpProtocolOperations(true);
			using (Ui.Show(log, 400, 120))
			{
				Assert.True(log.Categorized);
				Assert.Equal(14, log.imgList.Images.Count);
				log.StartOperationGroup("Group");
				log.AddOperation(MessageType.OpStart, "start");
				log.AddOperation(MessageType.Info, "info");
				log.AddOperation(MessageType.OpStepOK, "step");
				// Sixty repeated words make a long message, which the test expects to get three
				// times the row height and to scroll the log down.
				log.AddOperation(MessageType.Error, string.Join(" ", Enumerable.Repeat("error", 60)));
				log.EndOperationGroup("end");

				// The ids run 0 for the group, 1 to 4 for the four operations, and 5 for the
				// closing subcategory.
				PropertyEnumerator error = log.FindProperty(4);
				Assert.True(error.Property.Selected);
				Assert.Equal((int) MessageType.Error, error.Property.ImageIndex);
				Assert.Equal(3, error.Property.HeightMultiplier);
				Assert.True(log.Controls.OfType<VScrollBar>().Single().Value > 0);
				Assert.IsType<SubCategory>(log.FindProperty(5).Property);

				log.Redraw(PrpProtocolOperations.PrpView.Short);
				// The short view keeps the group (0), the start (1) and the end (5), and hides the
				// info, step and error rows.
				Assert.Equal(new[] { true, true, false, false, false, true }, Enumerable.Range(0, 6).Select(id => log.FindProperty(id).Property.Visible));
				log.Redraw(PrpProtocolOperations.PrpView.Detailed);
				Assert.True(Enumerable.Range(0, 6).All(id => log.FindProperty(id).Property.Visible));

				log.Categorized = false;
				Assert.Equal(0, log.LeftColumnWidth);
				log.Clear();
				// Clear removes every property, so the next operation gets id 0 again.
				Assert.Null(log.FindProperty(0));
				log.AddOperation(MessageType.Info, "after clear", true);
				Assert.Equal("after clear", log.FindProperty(0).Property.DisplayName);
			}
		}

		[Fact]
		public void PropertyGridEditsValidatesAndColoursCommentsByStatus ()
		{
			SampleGrid grid = new SampleGrid();
			using (Ui.Show(grid, 500, 400))
			{
				grid.Draw("Page");
				grid.SelectProperty(grid.Ko);
				Assert.Equal(Color.Red, grid.CommentsForeColor);
				// Selecting the Ko property turns the comments red and opens a TextBox as its
				// in-place editor.
				TextBox editor = Assert.IsType<TextBox>(grid.InPlaceControl);
				Assert.Same(editor, grid.Ko.Property.InPlaceCtrlInAction);

				editor.Text = "many";
				// Enter commits "many"; the test expects the value to read "70000" afterwards and
				// a tip to appear.
				Ui.Raise(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				Assert.Equal("70000", grid.Ko.Property.Value.DisplayString);
				Assert.True(TipDisplayed());
				CloseTip();
				Assert.False(TipDisplayed());

				grid.SelectProperty(grid.Ok);
				Assert.Equal(Color.Black, grid.CommentsForeColor);
				grid.SelectProperty(grid.Wa);
				// Selecting the Wa property shows a tip without any edit.
				Assert.True(TipDisplayed());
				CloseTip();
				grid.SelectProperty(grid.Ko);
				editor = Assert.IsType<TextBox>(grid.InPlaceControl);
				editor.Text = "many";
				Ui.Raise(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				// After the failed edit on Ko, the shared provider's renderer draws tip text in
				// red.
				Assert.Equal(Color.Red, Ui.Field<VisualTipProvider>(null, typeof(BTPropertyGrid), "vtp").Renderer.TextColor);
				CloseTip();

				grid.TrackbarScale = 5;
				grid.SelectProperty(grid.Minutes);
				PropInPlaceTrackbar trackbar = Assert.IsType<PropInPlaceTrackbar>(grid.InPlaceControl);
				Assert.True(trackbar.RealtimeChange);
				// RealtimeChange is on, so a trackbar value of 11 with scale 5 must already show
				// as "15" without a commit.
				trackbar.Value = 11;
				Assert.Equal("15", grid.Minutes.Property.Value.DisplayString);

				grid.Draw("Other");
				// Drawing another page drops the open editor and replaces the properties.
				Assert.Null(grid.InPlaceControl);
				Assert.Equal("Other", grid.FindProperty(0).Property.DisplayName);
			}
		}

		/// <summary>
		/// Paints one property's label background into a 100 by 20 bitmap and samples the pixel at
		/// (99, 10), the middle of the label's right end.
		/// </summary>
		private static Color EndOfLabel ( SampleGrid grid, PropertyEnumerator e )
		{
			using (Bitmap bitmap = new Bitmap(100, 20))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					grid.DrawManager.DrawPropertyLabelBackground(g, new Rectangle(0, 0, 100, 20), e);
				return bitmap.GetPixel(99, 10);
			}
		}

		private static void AssertNear ( Color expected, Color actual )
		{
			// The sum of the absolute R, G and B differences must stay under 30, so small shading
			// differences still pass.
			Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) < 30, expected + " ~ " + actual);
		}

		[Fact]
		public void PropertyLabelsArePaintedByStatus ()
		{
			SampleGrid grid = new SampleGrid();
			grid.Draw("Page");

			Assert.IsType<BTPropertyGridDrawManager>(grid.DrawManager);
			AssertNear(Color.Gainsboro, EndOfLabel(grid, grid.Ok));
			AssertNear(Color.FromArgb(0xff, 0x4c, 0x4c), EndOfLabel(grid, grid.Ko));
			AssertNear(Color.Orange, EndOfLabel(grid, grid.Wa));
			AssertNear(Color.LightSalmon, EndOfLabel(grid, grid.Sp));
			AssertNear(Color.LightGray, EndOfLabel(grid, grid.Disabled));

			// The SP tag on a subcategory is only painted, to show that drawing it does not throw.
			PropertyEnumerator sub = grid.AppendSubCategory(grid.FindProperty(0), 99, "Sub");
			sub.Property.Tag = PropertyStatusTags.SP;
			using (Bitmap bitmap = new Bitmap(100, 20))
			using (Graphics g = Graphics.FromImage(bitmap))
				grid.DrawManager.DrawSubCategoryLabelBackground(g, 0, new Rectangle(0, 0, 100, 20), sub);
		}

		[Fact]
		public void ProtocolCategoryTextWrapsOnSeveralLines ()
		{
			PrpProtocolOperations log = new PrpProtocolOperations();
			log.StartOperationGroup(string.Join(" ", Enumerable.Repeat("word", 30)));
			Assert.IsType<ProtocolDrawManager>(log.DrawManager);

			using (Bitmap bitmap = new Bitmap(150, 80))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					Rectangle rect = new Rectangle(0, 0, 150, 80);
					log.DrawManager.DrawCategoryLabelText(g, rect, rect, Color.Black, log.FindProperty(0));
				}
				// A row counts as ink when any pixel has red below 128, which is dark against the
				// white background.
				int inkRows = Enumerable.Range(0, 80).Count(y => Enumerable.Range(0, 150).Any(x => bitmap.GetPixel(x, y).R < 128));
				int lineHeight = log.Font.Height;
				// More than one and a half line heights of ink means the title wrapped onto a
				// second line. With a 13-pixel font, that needs at least 20 rows.
				Assert.True(inkRows > lineHeight * 3 / 2, inkRows + " rows of ink");
			}
		}
	}
}
