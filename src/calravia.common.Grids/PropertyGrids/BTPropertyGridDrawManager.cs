/*
 * Custom painting for a SmartPropertyGrid: left column, label, value, category, subcategory and
 * comment backgrounds, category and subcategory texts, and the expand sign. Label colors depend on
 * a status read from each property's Tag, which may be a BTPropertyTag's PrpStatus, a status name
 * string or a boxed PropertyStatusTags. The background overrides clip their rectangle to
 * graphics.ClipBounds and return without painting when nothing is visible; most also let the base
 * class paint first and pass the rectangle through Grid.TransformRectIfRTL. A disabled property
 * overrides any status color. Every brush and pen is created per call and disposed before the
 * method leaves, and colors are plain fields behind settable properties, read anew at each paint.
 */
namespace calravia.common.Grids.PropertyGrids
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using VisualHint.SmartPropertyGrid;

    public class BTPropertyGridDrawManager : DotnetDrawManager
    {
        /// <summary>
        /// Win32 DrawText format flags (right align, vertical centre, single line, no &amp; prefix,
        /// end ellipsis, right-to-left reading), OR-ed together in the two text methods.
        /// </summary>
        private const int DT_RIGHT = 0x2;
        private const int DT_VCENTER = 0x4;
        private const int DT_SINGLELINE = 0x20;
        private const int DT_NOPREFIX = 0x800;
        private const int DT_END_ELLIPSIS = 0x8000;
        private const int DT_RTLREADING = 0x20000;
        /// <summary>
        /// Bit tested against (int)Grid.EllipsisMode in DrawCategoryLabelText; when set, category
        /// labels get DT_END_ELLIPSIS, while subcategory labels always get it.
        /// </summary>
        private const int EllipsisOnLabels = 1;

        /// <summary>
        /// Solid fill for the left column; it is the only color DrawLeftColumnBackground uses.
        /// </summary>
        private Color _leftColumnBackground = Color.Gainsboro;
        /// <summary>
        /// Each Begin/End pair feeds one LinearGradientBrush; the draw method picks the direction:
        /// horizontal for property labels, backward diagonal for categories, vertical for
        /// subcategories and comments.
        /// </summary>
        private Color _propertyLabelBackgroundBegin = Color.WhiteSmoke;
        private Color _propertyLabelBackgroundEnd = Color.Gainsboro;
        /// <summary>
        /// KO and WA pairs color labels whose status is KO or WA, and NotEnable colors any disabled
        /// label whatever its status.
        /// </summary>
        private Color _propertyLabelBackgroundKOBegin = Color.WhiteSmoke;
        private Color _propertyLabelBackgroundKOEnd = Color.FromArgb(0xff, 0x4c, 0x4c);
        private Color _propertyLabelBackgroundWABegin = Color.WhiteSmoke;
        private Color _propertyLabelBackgroundWAEnd = Color.Orange;
        private Color _propertyLabelBackgroundNotEnableBegin = Color.WhiteSmoke;
        private Color _propertyLabelBackgroundNotEnabledEnd = Color.LightGray;
        /// <summary>
        /// Solid fill for a selected SP label, used whether or not the grid has focus; the two
        /// fields below are the unselected SP gradient.
        /// </summary>
        private Color _propertyLabelBackgroundSPSelected = Color.LightSalmon;
        private Color _propertyLabelBackgroundSPNOTSelectedBegin = Color.WhiteSmoke;
        private Color _propertyLabelBackgroundSPNOTSelectedEnd = Color.LightSalmon;
        /// <summary>
        /// Value cells take the Disable pair when the property is disabled and the single solid
        /// color otherwise.
        /// </summary>
        private Color _propertyValueBackgroundDisableBegin = Color.LightGray;
        private Color _propertyValueBackgroundDisableEnd = Color.WhiteSmoke;
        private Color _propertyValueBackground = Color.WhiteSmoke;
        /// <summary>
        /// Category rows read no status, so only a normal pair and a disabled pair exist.
        /// </summary>
        private Color _categoryLabelBackgroundBegin = Color.WhiteSmoke;
        private Color _categoryLabelBackgroundEnd = Color.Gainsboro;
        private Color _categoryLabelBackgroundDisableBegin = Color.WhiteSmoke;
        private Color _categoryLabelBackgroundDisableEnd = Color.LightGray;
        private Color _subCategoryLabelBackgroundBegin = Color.WhiteSmoke;
        private Color _subCategoryLabelBackgroundEnd = Color.NavajoWhite;
        private Color _subCategoryLabelBackgroundKOBegin = Color.WhiteSmoke;
        /// <summary>
        /// The subcategory KO and WA end colors also serve as KO and WA text colors in
        /// DrawCategoryLabelText.
        /// </summary>
        private Color _subCategoryLabelBackgroundKOEnd = Color.FromArgb(0xff, 0x4c, 0x4c);
        private Color _subCategoryLabelBackgroundWABegin = Color.WhiteSmoke;
        private Color _subCategoryLabelBackgroundWAEnd = Color.Orange;
        private Color _subCategoryLabelBackgroundDisableBegin = Color.WhiteSmoke;
        private Color _subCategoryLabelBackgroundDisableEnd = Color.LightGray;
        /// <summary>
        /// Vertical gradient behind the comments area.
        /// </summary>
        private Color _commentsBackgroundBegin = Color.WhiteSmoke;
        private Color _commentsBackgroundEnd = Color.LightGray;

        /// <summary>
        /// Plain accessors; a new color only shows on the next paint, since the setters trigger no
        /// redraw and each draw method reads the field when it runs.
        /// </summary>
        public Color LeftColumnBackground
        {
            get
            {
                return this._leftColumnBackground;
            }
            set
            {
                this._leftColumnBackground = value;
            }
        }

        public Color PropertyLabelBackgroundBegin
        {
            get
            {
                return this._propertyLabelBackgroundBegin;
            }
            set
            {
                this._propertyLabelBackgroundBegin = value;
            }
        }

        public Color PropertyLabelBackgroundEnd
        {
            get
            {
                return this._propertyLabelBackgroundEnd;
            }
            set
            {
                this._propertyLabelBackgroundEnd = value;
            }
        }

        public Color PropertyLabelBackgroundKOBegin
        {
            get
            {
                return this._propertyLabelBackgroundKOBegin;
            }
            set
            {
                this._propertyLabelBackgroundKOBegin = value;
            }
        }

        public Color PropertyLabelBackgroundKOEnd
        {
            get
            {
                return this._propertyLabelBackgroundKOEnd;
            }
            set
            {
                this._propertyLabelBackgroundKOEnd = value;
            }
        }

        public Color PropertyLabelBackgroundWABegin
        {
            get
            {
                return this._propertyLabelBackgroundWABegin;
            }
            set
            {
                this._propertyLabelBackgroundWABegin = value;
            }
        }

        public Color PropertyLabelBackgroundWAEnd
        {
            get
            {
                return this._propertyLabelBackgroundWAEnd;
            }
            set
            {
                this._propertyLabelBackgroundWAEnd = value;
            }
        }

        public Color PropertyLabelBackgroundNotEnableBegin
        {
            get
            {
                return this._propertyLabelBackgroundNotEnableBegin;
            }
            set
            {
                this._propertyLabelBackgroundNotEnableBegin = value;
            }
        }

        public Color PropertyLabelBackgroundNotEnabledEnd
        {
            get
            {
                return this._propertyLabelBackgroundNotEnabledEnd;
            }
            set
            {
                this._propertyLabelBackgroundNotEnabledEnd = value;
            }
        }

        public Color PropertyValueBackgroundDisableBegin
        {
            get
            {
                return this._propertyValueBackgroundDisableBegin;
            }
            set
            {
                this._propertyValueBackgroundDisableBegin = value;
            }
        }

        public Color PropertyValueBackgroundDisableEnd
        {
            get
            {
                return this._propertyValueBackgroundDisableEnd;
            }
            set
            {
                this._propertyValueBackgroundDisableEnd = value;
            }
        }

        public Color PropertyValueBackground
        {
            get
            {
                return this._propertyValueBackground;
            }
            set
            {
                this._propertyValueBackground = value;
            }
        }

        public Color CategoryLabelBackgroundBegin
        {
            get
            {
                return this._categoryLabelBackgroundBegin;
            }
            set
            {
                this._categoryLabelBackgroundBegin = value;
            }
        }

        public Color CategoryLabelBackgroundEnd
        {
            get
            {
                return this._categoryLabelBackgroundEnd;
            }
            set
            {
                this._categoryLabelBackgroundEnd = value;
            }
        }

        public Color CategoryLabelBackgroundDisableBegin
        {
            get
            {
                return this._categoryLabelBackgroundDisableBegin;
            }
            set
            {
                this._categoryLabelBackgroundDisableBegin = value;
            }
        }

        public Color CategoryLabelBackgroundDisableEnd
        {
            get
            {
                return this._categoryLabelBackgroundDisableEnd;
            }
            set
            {
                this._categoryLabelBackgroundDisableEnd = value;
            }
        }

        public Color SubCategoryLabelBackgroundBegin
        {
            get
            {
                return this._subCategoryLabelBackgroundBegin;
            }
            set
            {
                this._subCategoryLabelBackgroundBegin = value;
            }
        }

        public Color SubCategoryLabelBackgroundEnd
        {
            get
            {
                return this._subCategoryLabelBackgroundEnd;
            }
            set
            {
                this._subCategoryLabelBackgroundEnd = value;
            }
        }

        public Color SubCategoryLabelBackgroundKOBegin
        {
            get
            {
                return this._subCategoryLabelBackgroundKOBegin;
            }
            set
            {
                this._subCategoryLabelBackgroundKOBegin = value;
            }
        }

        public Color SubCategoryLabelBackgroundKOEnd
        {
            get
            {
                return this._subCategoryLabelBackgroundKOEnd;
            }
            set
            {
                this._subCategoryLabelBackgroundKOEnd = value;
            }
        }

        public Color SubCategoryLabelBackgroundWABegin
        {
            get
            {
                return this._subCategoryLabelBackgroundWABegin;
            }
            set
            {
                this._subCategoryLabelBackgroundWABegin = value;
            }
        }

        public Color SubCategoryLabelBackgroundWAEnd
        {
            get
            {
                return this._subCategoryLabelBackgroundWAEnd;
            }
            set
            {
                this._subCategoryLabelBackgroundWAEnd = value;
            }
        }

        public Color SubCategoryLabelBackgroundDisableBegin
        {
            get
            {
                return this._subCategoryLabelBackgroundDisableBegin;
            }
            set
            {
                this._subCategoryLabelBackgroundDisableBegin = value;
            }
        }

        public Color SubCategoryLabelBackgroundDisableEnd
        {
            get
            {
                return this._subCategoryLabelBackgroundDisableEnd;
            }
            set
            {
                this._subCategoryLabelBackgroundDisableEnd = value;
            }
        }

        public Color CommentsBackgroundBegin
        {
            get
            {
                return this._commentsBackgroundBegin;
            }
            set
            {
                this._commentsBackgroundBegin = value;
            }
        }

        public Color CommentsBackgroundEnd
        {
            get
            {
                return this._commentsBackgroundEnd;
            }
            set
            {
                this._commentsBackgroundEnd = value;
            }
        }

        public Color PropertyLabelBackgroundSPSelected
        {
            get
            {
                return this._propertyLabelBackgroundSPSelected;
            }
            set
            {
                this._propertyLabelBackgroundSPSelected = value;
            }
        }

        public Color PropertyLabelBackgroundSPNOTSelectedBegin
        {
            get
            {
                return this._propertyLabelBackgroundSPNOTSelectedBegin;
            }
            set
            {
                this._propertyLabelBackgroundSPNOTSelectedBegin = value;
            }
        }

        public Color PropertyLabelBackgroundSPNOTSelectedEnd
        {
            get
            {
                return this._propertyLabelBackgroundSPNOTSelectedEnd;
            }
            set
            {
                this._propertyLabelBackgroundSPNOTSelectedEnd = value;
            }
        }

        /// <summary>
        /// Fills the visible part of the left column with one solid color; it does not call the
        /// base, and any exception is caught and dropped after the brush is disposed.
        /// </summary>
        public override void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            SolidBrush brush = null;
            try
            {
                rect = Grid.TransformRectIfRTL(rect);

                // When rect and the clip bounds don't overlap, Intersect yields a zero-size
                // rectangle, e.g. rect (0,0,20,100) with clip (30,0,50,100), and the method
                // returns before creating a brush.
                Rectangle r = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                if (r.Width == 0 || r.Height == 0) return;
                brush = new SolidBrush(_leftColumnBackground);
                graphics.FillRectangle(brush, r);

                brush.Dispose();
            }
            catch
            {
                if (brush != null)
                    brush.Dispose();
            }
        }

        /// <summary>
        /// Paints a property's label cell: the base draws first, then a brush chosen by status,
        /// selection, focus and enabled state fills the visible part r; exceptions from reading the
        /// Tag propagate, with the brush still disposed in finally.
        /// </summary>
        public override void DrawPropertyLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Brush backBrush = null;
            try
            {
                // The base paint happens before the clip test, so it runs even when r turns out
                // empty.
                base.DrawPropertyLabelBackground(graphics, rect, enumSelf);

                rect = Grid.TransformRectIfRTL(rect);

                Rectangle r = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                if (r.Width == 0 || r.Height == 0) return;

                // Reached only when something is visible; a null Tag is then written back as OK on
                // the property itself, so later readers of Tag see OK instead of null.
                if (enumSelf.Property.Tag == null)
                {
                    enumSelf.Property.Tag = PropertyStatusTags.OK;
                }
                PropertyStatusTags tagPrp;
                object tagPrpObject = enumSelf.Property.Tag;
                // Enum.Parse throws on a string that is not a status name, and a Tag of any other
                // type, such as an int or another enum, fails the unboxing cast.
                if (tagPrpObject is BTPropertyTag)
                {
                    tagPrp = (tagPrpObject as BTPropertyTag).PrpStatus;
                }
                else if (tagPrpObject is string)
                {
                    tagPrp = (PropertyStatusTags)Enum.Parse(typeof(PropertyStatusTags), tagPrpObject.ToString());
                }
                else
                {
                    tagPrp = (PropertyStatusTags)tagPrpObject;
                }

                switch (tagPrp)
                {
                    case PropertyStatusTags.OK:
                    case PropertyStatusTags.RO:
                        // A selected OK or RO label gets Grid.SelectedBackColor only while the
                        // grid holds focus or an in-place editor is active; otherwise it looks
                        // like an unselected label.
                        if (enumSelf.Property.Selected)
                        {
                            if (Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null)
                            {
                                backBrush = new SolidBrush(Grid.SelectedBackColor);
                            }
                            else
                            {
                                // The gradient is built on the whole label rect while only r is
                                // filled, so a partial repaint keeps the shading aligned with the
                                // rest of the label.
                                backBrush = new LinearGradientBrush(rect, _propertyLabelBackgroundBegin, _propertyLabelBackgroundEnd, LinearGradientMode.Horizontal);
                            }
                        }
                        else
                        {
                            backBrush = new LinearGradientBrush(rect, _propertyLabelBackgroundBegin, _propertyLabelBackgroundEnd, LinearGradientMode.Horizontal);
                        }
                        break;
                    // KO and WA ignore selection, so their color stays visible on the selected
                    // row.
                    case PropertyStatusTags.KO:
                        backBrush = new LinearGradientBrush(rect, _propertyLabelBackgroundKOBegin, _propertyLabelBackgroundKOEnd, LinearGradientMode.Horizontal);
                        break;
                    case PropertyStatusTags.WA:
                        backBrush = new LinearGradientBrush(rect, _propertyLabelBackgroundWABegin, _propertyLabelBackgroundWAEnd, LinearGradientMode.Horizontal);
                        break;
                    // A selected SP label gets the solid salmon fill regardless of focus; an
                    // unselected one gets the WhiteSmoke to LightSalmon gradient.
                    case PropertyStatusTags.SP:
                        if (enumSelf.Property.Selected)
                        {
                            backBrush = new SolidBrush(_propertyLabelBackgroundSPSelected);
                        }
                        else
                        {
                            backBrush = new LinearGradientBrush(rect, _propertyLabelBackgroundSPNOTSelectedBegin, _propertyLabelBackgroundSPNOTSelectedEnd, LinearGradientMode.Horizontal);
                        }
                        break;

                }
                // Disabled beats every status: the status brush is disposed and replaced by the
                // gray gradient.
                if (!enumSelf.Property.Enabled)
                {
                    if (backBrush != null)
                        backBrush.Dispose();
                    backBrush = new LinearGradientBrush(rect, _propertyLabelBackgroundNotEnableBegin, _propertyLabelBackgroundNotEnabledEnd, LinearGradientMode.Horizontal);

                }
                // Fills only r, the part of the label inside the clip.
                graphics.FillRectangle(backBrush, r);//fill label rect

            }
            finally
            {
                if (backBrush != null)
                    backBrush.Dispose();
            }
        }

        /// <summary>
        /// Paints the value cell after the base: a LightGray to WhiteSmoke gradient for a disabled
        /// property, solid WhiteSmoke otherwise; selection and Tag status don't change it.
        /// </summary>
        public override void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumerator, PropertyValue.DrawValueIn drawValueIn)
        {
            Brush backBrush = null;
            try
            {
                base.DrawPropertyValueBackground(graphics, rect, enumerator, drawValueIn);

                rect = Grid.TransformRectIfRTL(rect);

                Rectangle r = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                if (r.Width == 0 || r.Height == 0) return;

                if (!enumerator.Property.Enabled)
                {
                    // This gradient is built on the clipped r, so each repaint restarts it at the
                    // edge of the repainted region.
                    backBrush = new LinearGradientBrush(r, _propertyValueBackgroundDisableBegin, _propertyValueBackgroundDisableEnd, LinearGradientMode.Horizontal);
                }
                else
                {
                    // Use custom color
                    backBrush = new SolidBrush(_propertyValueBackground);
                }
                graphics.FillRectangle(backBrush, r);
            }
            finally
            {
                if (backBrush != null)
                    backBrush.Dispose();
            }
        }

        /// <summary>
        /// Paints a category row like an OK property label, but the Tag is never read, so
        /// categories show no KO, WA or SP color, and gradients run backward diagonal over r.
        /// </summary>
        public override void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Brush backBrush = null;
            try
            {
                base.DrawCategoryLabelBackground(graphics, rect, enumSelf);

                rect = Grid.TransformRectIfRTL(rect);

                Rectangle r = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                if (r.Width == 0 || r.Height == 0) return;

                if (enumSelf.Property.Selected)
                {
                    // Selected with focus or an active in-place editor gets the grid's selection
                    // color; selected without focus looks unselected.
                    if (Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null)
                    {
                        backBrush = new SolidBrush(Grid.SelectedBackColor);
                    }
                    else
                    {
                        backBrush = new LinearGradientBrush(r, _categoryLabelBackgroundBegin, _categoryLabelBackgroundEnd, LinearGradientMode.BackwardDiagonal);
                    }
                }
                else
                {
                    backBrush = new LinearGradientBrush(r, _categoryLabelBackgroundBegin, _categoryLabelBackgroundEnd, LinearGradientMode.BackwardDiagonal);
                }
                // Every branch above has assigned a brush, so it can be disposed here without a
                // null check before the disabled gradient replaces it.
                if (!enumSelf.Property.Enabled)
                {
                    backBrush.Dispose();
                    backBrush = new LinearGradientBrush(r, _categoryLabelBackgroundDisableBegin, _categoryLabelBackgroundDisableEnd, LinearGradientMode.BackwardDiagonal);
                }
                graphics.FillRectangle(backBrush, r);//fill label rect
                backBrush.Dispose();
            }
            finally
            {
                if (backBrush != null)
                    backBrush.Dispose();
            }
        }

        /// <summary>
        /// Status handling matches DrawPropertyLabelBackground, including writing OK into a null
        /// Tag, but gradients are vertical over r and SP is drawn like OK and RO; labelRectX is
        /// used only by the base call.
        /// </summary>
        public override void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Brush backBrush = null;
            try
            {
                base.DrawSubCategoryLabelBackground(graphics, labelRectX, rect, enumSelf);

                rect = Grid.TransformRectIfRTL(rect);

                Rectangle r = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                if (r.Width == 0 || r.Height == 0) return;

                // As in the property label method, the Tag is normalised here only when part of
                // the row is visible.
                if (enumSelf.Property.Tag == null)
                {
                    enumSelf.Property.Tag = PropertyStatusTags.OK;
                }
                PropertyStatusTags tagPrp;
                object tagPrpObject = enumSelf.Property.Tag;
                if (tagPrpObject is BTPropertyTag)
                {
                    tagPrp = (tagPrpObject as BTPropertyTag).PrpStatus;
                }
                else if (tagPrpObject is string)
                {
                    tagPrp = (PropertyStatusTags)Enum.Parse(typeof(PropertyStatusTags), tagPrpObject.ToString());
                }
                else
                {
                    tagPrp = (PropertyStatusTags)tagPrpObject;
                }

                // All five statuses have a case, so an enabled row always gets a brush before the
                // fill.
                switch (tagPrp)
                {
                    case PropertyStatusTags.OK:
                    case PropertyStatusTags.RO:
                    case PropertyStatusTags.SP:
                        if (enumSelf.Property.Selected)
                        {
                            if (Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null)
                            {
                                backBrush = new SolidBrush(Grid.SelectedBackColor);
                            }
                            else
                            {
                                backBrush = new LinearGradientBrush(r, _subCategoryLabelBackgroundBegin, _subCategoryLabelBackgroundEnd, LinearGradientMode.Vertical);
                            }
                        }
                        else
                        {
                            backBrush = new LinearGradientBrush(r, _subCategoryLabelBackgroundBegin, _subCategoryLabelBackgroundEnd, LinearGradientMode.Vertical);
                        }
                        break;
                    case PropertyStatusTags.KO:
                        backBrush = new LinearGradientBrush(r, _subCategoryLabelBackgroundKOBegin, _subCategoryLabelBackgroundKOEnd, LinearGradientMode.Vertical);
                        break;
                    case PropertyStatusTags.WA:
                        backBrush = new LinearGradientBrush(r, _subCategoryLabelBackgroundWABegin, _subCategoryLabelBackgroundWAEnd, LinearGradientMode.Vertical);
                        break;
                }
                if (!enumSelf.Property.Enabled)
                {
                    if (backBrush != null)
                        backBrush.Dispose();
                    // This disabled gradient is laid over the full rect, the others over r, so its
                    // shading spans the whole row even on a partial repaint.
                    backBrush = new LinearGradientBrush(rect, _subCategoryLabelBackgroundDisableBegin, _subCategoryLabelBackgroundDisableEnd, LinearGradientMode.Vertical);
                }
                graphics.FillRectangle(backBrush, r);//fill label rect
            }
            finally
            {
                if (backBrush != null)
                    backBrush.Dispose();
            }
        }

        /// <summary>
        /// Draws a subcategory name in bold, always with end ellipsis; under RightToLeft.Yes it
        /// adds right alignment and RTL reading, e.g. 0x4|0x20|0x800|0x8000 = 0x8824 left to right,
        /// plus 0x20002 for 0x28826 right to left.
        /// </summary>
        public override void DrawSubCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            labelRect = Grid.TransformRectIfRTL(labelRect);
            Property prop = enumSelf.Property;

            // A bold copy of the grid font, disposed once DrawText returns.
            Font f = new Font(Grid.Font, FontStyle.Bold);

            // In focus-rect mode the property's own ForeColor replaces the color the caller
            // passed.
            if (DrawSelectedStateAsFocusRect)
            {
                textColor = enumSelf.Property.ForeColor;
            }
            Win32Calls.DrawText(graphics, prop.DisplayName, ref labelRect,
                f, textColor, DT_VCENTER | DT_SINGLELINE | DT_NOPREFIX | DT_END_ELLIPSIS | (Grid.RightToLeft == RightToLeft.Yes ? DT_RTLREADING | DT_RIGHT : 0));
            f.Dispose();

            if (DrawSelectedStateAsFocusRect)
            {
                // Only a selected row in a focused grid computes the selection rectangle, sized
                // from the text width.
                if (enumSelf.Property.Selected && Grid.GridContainsFocus)
                {
                    Size size = Win32Calls.GetTextExtent(graphics, enumSelf.Property.DisplayName, Grid.Font);//get text rect size

                    //get adjusted label rect
                    Rectangle newLabelRect = Grid.TransformRectIfRTL(labelRect);
                    // One pixel in from the top and bottom of the label rect.
                    newLabelRect.Y += 1;//gap of 1 
                    newLabelRect.Height -= 2;

                    //calc new with to fit in selection bar all text if possible or the full rect
                    int gap = enumSelf.Property.ParentGrid.GlobalTextMargin;
                    // Worked case: GlobalTextMargin 6, X 100, text width 50 and label right edge
                    // 140 give X = 100 - (3 + 1) = 96 and width 6 + 50 = 56; the right edge 152
                    // passes 140, so width becomes 140 - 96 = 44.
                    newLabelRect.X -= gap / 2 + 1;
                    newLabelRect.Width = gap + size.Width;

                    if (newLabelRect.Right > labelRect.Right)
                    {
                        newLabelRect.Width = labelRect.Right - newLabelRect.X;
                    }
                }
            }
        }

        /// <summary>
        /// Draws a category name in bold; in focus-rect mode its color comes from Id and Tag
        /// status, and end ellipsis is added only when the EllipsisOnLabels bit of
        /// Grid.EllipsisMode is set.
        /// </summary>
        public override void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            labelRect = Grid.TransformRectIfRTL(labelRect);

            using (Font f = new Font(Grid.Font, FontStyle.Bold))
            {
                if (DrawSelectedStateAsFocusRect)
                {
                    // Id -1 forces OrangeRed text; the same -1 value makes DrawPlusMinusSign draw
                    // no sign.
                    if (enumSelf.Property.Id == -1)
                    {
                        textColor = Color.OrangeRed;
                    }
                    else
                    {
                        // Here a null Tag counts as OK without being written back, unlike in the
                        // background methods.
                        object tagObject = enumSelf.Property.Tag;
                        PropertyStatusTags state;
                        if (tagObject is BTPropertyTag)
                        {
                            state = (tagObject as BTPropertyTag).PrpStatus;
                        }
                        else if (tagObject is string)
                        {
                            state = (PropertyStatusTags)Enum.Parse(typeof(PropertyStatusTags), tagObject.ToString());
                        }
                        else if (tagObject == null)
                        {
                            state = PropertyStatusTags.OK;
                        }
                        else
                        {
                            state = (PropertyStatusTags)tagObject;
                        }
                        // OK and RO text is black, KO and WA reuse the subcategory gradient end
                        // colors, and SP has no case, so the caller's textColor stays.
                        switch (state)
                        {
                            case PropertyStatusTags.OK:
                            case PropertyStatusTags.RO:
                                textColor = Color.Black;
                                break;
                            case PropertyStatusTags.KO:
                                textColor = _subCategoryLabelBackgroundKOEnd;
                                break;
                            case PropertyStatusTags.WA:
                                textColor = _subCategoryLabelBackgroundWAEnd;
                                break;
                        }
                    }
                }
                // With the EllipsisOnLabels bit set and left-to-right layout the flags are 0x8824;
                // with the bit clear 0x8000 drops out, leaving 0x824.
                Win32Calls.DrawText(graphics, enumSelf.Property.DisplayName, ref labelRect,
                    f, textColor, DT_VCENTER | DT_SINGLELINE | DT_NOPREFIX | (((int)Grid.EllipsisMode & EllipsisOnLabels) != 0 ? DT_END_ELLIPSIS : 0) | (Grid.RightToLeft == RightToLeft.Yes ? DT_RTLREADING | DT_RIGHT : 0));
                if (DrawSelectedStateAsFocusRect)
                {
                    if (enumSelf.Property.Selected && Grid.GridContainsFocus)
                    {
                        // Measured in the same bold font that drew the text.
                        Size size = Win32Calls.GetTextExtent(graphics, enumSelf.Property.DisplayName, f);//get text rect size

                        //get adjusted label rect
                        Rectangle newLabelRect = Grid.TransformRectIfRTL(labelRect);
                        newLabelRect.Y += 1;//gap of 1 
                        newLabelRect.Height -= 2;

                        //calc new with to fit in selection bar all text if possible or the full rect
                        int gap = enumSelf.Property.ParentGrid.GlobalTextMargin;
                        // Same arithmetic as in DrawSubCategoryLabelText: shift left by half the
                        // margin plus one, widen to margin plus text width, then clip to the
                        // label's right edge.
                        newLabelRect.X -= gap / 2 + 1;
                        newLabelRect.Width = gap + size.Width;
                        if (newLabelRect.Right > labelRect.Right)
                        {
                            newLabelRect.Width = labelRect.Right - newLabelRect.X;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the comments area with a vertical gradient and outlines it with the GrayText
        /// system pen; the gradient is built on the visible part r while the fill covers
        /// commentRect, and GDI+ still limits painting to the clip.
        /// </summary>
        public override void DrawCommentsBackground(Graphics graphics, Rectangle commentRect)
        {

            Brush backBrush = null;
            try
            {
                Rectangle r = Rectangle.Intersect(commentRect, Rectangle.Round(graphics.ClipBounds));
                if (r.Width == 0 || r.Height == 0) return;

                backBrush = new LinearGradientBrush(r, _commentsBackgroundBegin, _commentsBackgroundEnd, LinearGradientMode.Vertical);
                graphics.FillRectangle(backBrush, commentRect);

                // GDI+ draws a one-pixel outline at X+Width and Y+Height, so shrinking by one
                // keeps it inside: a 200x40 area gets its border on offsets 0..199 and 0..39.
                commentRect.Width--;
                commentRect.Height--;
                // The pen belongs to SystemPens and is not disposed here.
                graphics.DrawRectangle(SystemPens.FromSystemColor(SystemColors.GrayText), commentRect);
                
                backBrush.Dispose();
            }
            finally
            {
                if (backBrush != null)
                    backBrush.Dispose();
            }
        }

        /// <summary>
        /// Fills rect with Grid.BackColor, with no clip test and no RTL transform.
        /// </summary>
        public override void DrawCommentsGap(Graphics graphics, Rectangle rect)
        {
            SolidBrush backBrush = null;
            try
            {
                backBrush = new SolidBrush(Grid.BackColor);
                graphics.FillRectangle(backBrush, rect);

                backBrush.Dispose();
            }
            finally
            {
                if (backBrush != null)
                    backBrush.Dispose();
            }
        }

        /// <summary>
        /// Draws the expand/collapse sign for every property whose Id is not -1, returning early
        /// when the sign rect is outside the clip; with visual styles the base draws it, otherwise
        /// a custom box is drawn.
        /// </summary>
        public override void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {

            Pen pen = null;
            Brush backBrush = null;
            try
            {
                Property prop = propEnum.Property;
                if (prop.Id != -1)
                {
                    // Use custom sign position
                    Rectangle r = prop.GetSignRect(itemRect, propEnum);

                    r = Grid.TransformRectIfRTL(r);
                    if (Rectangle.Intersect(r, Rectangle.Round(graphics.ClipBounds)).IsEmpty)
                    {
                        return;
                    }

                    // Only the visibility test and Id check above apply when the base draws the
                    // sign.
                    if (Application.RenderWithVisualStyles)
                    {
                        base.DrawPlusMinusSign(graphics, control, itemRect, propEnum);
                    }
                    else
                    {
                        Color backColor;

                        if (prop.Selected)
                        {
                            //Use custom color for plus minus sign
                            if ((Grid.GridContainsFocus && !DrawSelectedStateAsFocusRect) || ((!(propEnum.Property is SubCategory)) && (Grid.Focused || Grid.ContainsFocus)))
                            {
                                backColor = Color.CornflowerBlue;
                            }
                            else
                            {
                                backColor = Color.CornflowerBlue;
                            }
                        }
                        else
                        {
                            //Use custom color for plus minus sign
                            backColor = Color.CornflowerBlue;
                        }

                        // draw expand rect
                        backBrush = new LinearGradientBrush(r, Color.WhiteSmoke, Color.CornflowerBlue, LinearGradientMode.ForwardDiagonal);
                        // Box: a WhiteSmoke to CornflowerBlue diagonal fill, then an outline in
                        // backColor.
                        graphics.FillRectangle(backBrush, r);

                        pen = new Pen(backColor);

                        //new sign is horizontal : use bigger sign, if plus we need a line too
                        graphics.DrawRectangle(pen, r);
                        pen.Dispose();
                        // The outline pen is disposed and replaced by a black one for the sign
                        // strokes; finally also covers a pen left set by an exception.
                        pen = new Pen(Color.Black);
                        // The minus is a 5-pixel horizontal stroke through the center; e.g. r
                        // (10,10,9,9) gives center (14,14) and a line from x 12 to 16.
                        Point center = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
                        graphics.DrawLine(pen, center.X - 2, center.Y, center.X + 2, center.Y);

                        // A collapsed property also gets the vertical stroke, turning the minus
                        // into a plus.
                        if (!prop.Expanded)
                        {
                            graphics.DrawLine(pen, center.X, center.Y - 2, center.X, center.Y + 2);
                        }
                        pen.Dispose();
                    }
                }
            }
            finally
            {
                if (pen != null)
                    pen.Dispose();
                if (backBrush != null)
                    backBrush.Dispose();
            }
        }
    }
}
