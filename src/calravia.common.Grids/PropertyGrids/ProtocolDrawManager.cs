/*
 * Draws property-grid category rows in a custom way. Labels are drawn through a Win32 DrawText
 * call with centring, wrapping and ellipsis flags. Backgrounds are filled with a grey diagonal
 * gradient, or with the grid's selected colour when the row is selected and focused.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using VisualHint.SmartPropertyGrid;

namespace calravia.common.Grids.PropertyGrids
{
    public class ProtocolDrawManager : LightColorDrawManager
    {
        /// <summary>
        /// These are standard Win32 DrawText flags, each a separate bit, so adding them equals
        /// OR-ing them: 0x0004+0x0010+0x0800+0x8000 = 0x8814. With DT_NOPREFIX an '&amp;' in a name
        /// is drawn literally instead of underlining the next character.
        /// </summary>
        private const int DT_VCENTER = 0x0004;
        private const int DT_WORDBREAK = 0x0010;
        private const int DT_NOPREFIX = 0x0800;
        private const int DT_END_ELLIPSIS = 0x8000;

        /// <summary>
        /// Nothing in this class sets the flag to true, so labels use the grid font as it is.
        /// </summary>
        private bool _useBoldFontForCategories = false;

        public override void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            Font font = _useBoldFontForCategories ? new Font( Grid.Font, FontStyle.Bold) : Grid.Font;
            Win32Calls.DrawText(graphics,enumSelf.Property.DisplayName,ref labelRect, font,textColor, DT_VCENTER+DT_WORDBREAK+DT_NOPREFIX+DT_END_ELLIPSIS);
        }


        public override void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Brush brush = null;
            try
            {
                base.DrawCategoryLabelBackground(graphics, rect, enumSelf);
                // Painting is limited to the part of the row inside the current clip region. If
                // the row lies wholly outside it, the method returns without filling.
                Rectangle rectClip = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                if (rectClip.Width == 0 || rectClip.Height == 0)
                    return;
                if (rectClip.Height == 0)
                    rectClip.Height = 1;
                // A selected row gets a solid selected colour only while the grid has focus or an
                // in-place editor is active. Otherwise it looks the same as an unselected row.
                if (enumSelf.Property.Selected)
                {
                    if (( Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null))
                    {
                        brush = new SolidBrush(Grid.SelectedBackColor);
                    }
                    else
                    {
                        brush = new LinearGradientBrush(rectClip, Color.WhiteSmoke, Color.Gainsboro, LinearGradientMode.BackwardDiagonal);
                    }
                }
                else
                {
                    brush = new LinearGradientBrush(rectClip, Color.WhiteSmoke, Color.Gainsboro, LinearGradientMode.BackwardDiagonal);
                }
                graphics.FillRectangle(brush, rectClip);
            }
            catch
            {}
            finally
            {
                // The finally block also runs on the early return, when brush is still null.
                if (brush != null)
                    brush.Dispose();
            }
        }

    }
}
