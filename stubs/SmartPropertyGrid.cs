// Stand-in for VisualHint SmartPropertyGrid (commercial, served by no registry): a plain grid control
// holding a tree of rows, painted through its DrawManager, with selection, expansion and in-place editing.
// Only the members that calravia.common.Grids and its example use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid.Feels;

namespace VisualHint.SmartPropertyGrid
{
    [Flags]
    public enum ToolTipModes { None = 0, ToolTipsOnLabels = 1, ToolTipsOnValues = 2, ToolTipsOnValuesAndLabels = 3 }

    public enum ReadOnlyVisuals { ForeColor, ReadOnlyFeel }

    [Flags]
    public enum TabKeyNavigationModes { None = 0, CaptureInPlaceControl = 1, BringNextInPlaceControl = 2 }

    public enum ValueNotValidBehaviorModes { Default, IgnoreAndRestore }

    [Flags]
    public enum ValueValidationResults { Valid = 0, Invalid = 1, Unknown = 2, Error = 4 }

    [Flags]
    public enum EllipsisModes { None = 0, EllipsisOnLabels = 1, EllipsisOnValues = 2 }

    public enum DrawManagers { DotnetDrawManager, LightColorDrawManager, CustomDrawManager }

    public class PropertyEnumerator
    {
        private readonly Property _property;

        public PropertyEnumerator(Property property)
        {
            _property = property;
        }

        public Property Property
        {
            get { return _property; }
        }
    }

    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(PropertyEnumerator propertyEnum) { PropertyEnum = propertyEnum; }
        public PropertyEnumerator PropertyEnum { get; private set; }
    }

    public class PropertySelectedEventArgs : PropertyChangedEventArgs
    {
        public PropertySelectedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum) { }
    }

    public class PropertyExpandedEventArgs : PropertyChangedEventArgs
    {
        public PropertyExpandedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum) { }
    }

    public class ValueValidationEventArgs : PropertyChangedEventArgs
    {
        public ValueValidationEventArgs(PropertyEnumerator propertyEnum, ValueValidationResults result, string message)
            : base(propertyEnum)
        {
            ValueValidationResult = result;
            Message = message;
        }

        public ValueValidationResults ValueValidationResult { get; private set; }
        public string Message { get; private set; }
    }

    public delegate void InPlaceCtrlVisibleEventHandler(object sender, InPlaceCtrlVisibleEventArgs e);

    public class InPlaceCtrlVisibleEventArgs : EventArgs
    {
        public InPlaceCtrlVisibleEventArgs(Control inPlaceCtrl) { InPlaceCtrl = inPlaceCtrl; }
        public Control InPlaceCtrl { get; private set; }
    }

    public class PropertyValue
    {
        public enum DrawValueIn { GridCell, InPlaceControl }

        private readonly Type _type;
        private object _value;

        internal PropertyValue(Type type, object value)
        {
            _type = type;
            SetValue(value);
        }

        public bool ReadOnly { get; set; }

        public string DisplayString
        {
            get { return _value == null ? string.Empty : TypeDescriptor.GetConverter(_type).ConvertToString(_value); }
        }

        public string DisplayStringWithoutLook
        {
            get { return DisplayString; }
        }

        public void SetValue(object value)
        {
            _value = value == null ? null : Convert.ChangeType(value, _type);
        }

        // Converts the text of an in-place control to the value's type; throws when it does not convert.
        internal object Parse(string text)
        {
            return TypeDescriptor.GetConverter(_type).ConvertFromString(text);
        }
    }

    public class Property
    {
        internal readonly List<Property> Children = new List<Property>();
        internal Property Parent;
        private Color _foreColor = Color.Empty;

        internal Property()
        {
            ImageIndex = -1;
            HeightMultiplier = 1;
            Enabled = true;
            Expanded = true;
            Visible = true;
        }

        public int Id { get; internal set; }
        public string DisplayName { get; set; }
        public string Comment { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public int HeightMultiplier { get; set; }
        public bool Enabled { get; set; }
        public PropertyFeel Feel { get; set; }
        public bool Selected { get; internal set; }
        public bool Expanded { get; internal set; }
        public bool Visible { get; internal set; }
        public PropertyValue Value { get; internal set; }
        public PropertyGrid ParentGrid { get; internal set; }
        public Control InPlaceCtrlInAction { get; internal set; }

        public Color ForeColor
        {
            get { return _foreColor.IsEmpty ? ParentGrid.ForeColor : _foreColor; }
            set { _foreColor = value; }
        }

        internal int Level
        {
            get { return Parent == null ? 0 : Parent.Level + 1; }
        }

        // The plus/minus sign sits in the indentation just left of the row's content.
        public Rectangle GetSignRect(Rectangle itemRect, PropertyEnumerator propEnum)
        {
            int x = ParentGrid.ContentLeft(this) - PropertyGrid.Indent + (PropertyGrid.Indent - 9) / 2;
            return new Rectangle(itemRect.X + x, itemRect.Y + (itemRect.Height - 9) / 2, 9, 9);
        }
    }

    public class SubCategory : Property
    {
    }

    public class PropertyGrid : ScrollableControl, ISupportInitialize
    {
        internal const int Indent = 12;

        private readonly List<Property> _roots = new List<Property>();
        private readonly Dictionary<string, PropertyFeel> _feels = new Dictionary<string, PropertyFeel>();
        private readonly VScrollBar _vScroll = new VScrollBar();
        private CustomDrawManager _drawManager;
        private Property _selected;
        private Control _inPlace;
        private Property _editing;
        private int _updating;
        private int _scrollY;
        private bool _syncingScroll;

        public event InPlaceCtrlVisibleEventHandler InPlaceCtrlVisible;

        public PropertyGrid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            SelectedBackColor = SystemColors.Highlight;
            SelectedNotFocusedBackColor = SystemColors.Control;
            HighlightedTextColor = SystemColors.HighlightText;
            CommentsForeColor = SystemColors.ControlText;
            ReadOnlyForeColor = SystemColors.GrayText;
            GridColor = SystemColors.Control;
            GridBackColor = SystemColors.Window;
            CommentsHeight = 60;
            LabelColumnWidthRatio = 0.5;
            LeftColumnWidth = Indent;
            PropertyVerticalMargin = 4;
            GlobalTextMargin = 6;
            EllipsisMode = EllipsisModes.EllipsisOnLabels;
            DefaultFeel = GetRegisteredFeel("editbox");
            DrawManager = new DotnetDrawManager();
            _vScroll.Visible = false;
            _vScroll.ValueChanged += delegate { if (!_syncingScroll) ScrollTo(_vScroll.Value); };
            Controls.Add(_vScroll);
        }

        public ImageList ImageList { get; set; }
        public ToolTipModes ToolTipMode { get; set; }
        public ReadOnlyVisuals ReadOnlyVisual { get; set; }
        public TabKeyNavigationModes TabKeyNavigationMode { get; set; }
        public ValueNotValidBehaviorModes ValueNotValidBehaviorMode { get; set; }
        public EllipsisModes EllipsisMode { get; set; }
        public DrawManagers DrawingManager { get; set; }
        public PropertyFeel DefaultFeel { get; set; }
        public PropertyEnumerator FirstRootCategory { get; set; }
        public Color SelectedBackColor { get; set; }
        public Color SelectedNotFocusedBackColor { get; set; }
        public Color HighlightedTextColor { get; set; }
        public Color CommentsForeColor { get; set; }
        public Color ReadOnlyForeColor { get; set; }
        public Color GridColor { get; set; }
        public Color GridBackColor { get; set; }
        public bool CommentsVisibility { get; set; }
        public bool CommentsLock { get; set; }
        public bool ColumnsLock { get; set; }
        public int CommentsHeight { get; set; }
        public int PropertyVerticalMargin { get; set; }
        public int LeftColumnWidth { get; set; }
        public int GlobalTextMargin { get; set; }
        public double LabelColumnWidthRatio { get; set; }

        public CustomDrawManager DrawManager
        {
            get { return _drawManager; }
            set
            {
                _drawManager = value;
                _drawManager.Grid = this;
                Invalidate();
            }
        }

        public Control InPlaceControl
        {
            get { return _inPlace; }
        }

        public bool GridContainsFocus
        {
            get { return ContainsFocus; }
        }

        public PropertyFeel GetRegisteredFeel(string name)
        {
            PropertyFeel feel;
            if (!_feels.TryGetValue(name, out feel))
            {
                feel = new PropertyFeel();
                _feels.Add(name, feel);
            }
            return feel;
        }

        public Rectangle TransformRectIfRTL(Rectangle rect)
        {
            if (RightToLeft != RightToLeft.Yes)
                return rect;
            return new Rectangle(RowsWidth - rect.Right, rect.Y, rect.Width, rect.Height);
        }

        #region Rows

        public PropertyEnumerator AppendRootCategory(int id, string text)
        {
            return Append(null, new Property(), id, text, null);
        }

        public PropertyEnumerator AppendSubCategory(PropertyEnumerator parent, int id, string text)
        {
            return Append(parent.Property, new SubCategory(), id, text, null);
        }

        public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string text, Type valueType, object value, string comment)
        {
            PropertyEnumerator e = Append(parent.Property, new Property(), id, text, new PropertyValue(valueType, value));
            e.Property.Comment = comment;
            return e;
        }

        private PropertyEnumerator Append(Property parent, Property p, int id, string text, PropertyValue value)
        {
            p.Id = id;
            p.DisplayName = text;
            p.Value = value;
            p.ParentGrid = this;
            p.Parent = parent;
            (parent == null ? _roots : parent.Children).Add(p);
            UpdateView();
            return new PropertyEnumerator(p);
        }

        public void Clear()
        {
            HideInPlaceControl();
            _roots.Clear();
            _selected = null;
            _scrollY = 0;
            UpdateView();
        }

        public PropertyEnumerator FindProperty(int id)
        {
            Property p = Find(_roots, id);
            return p == null ? null : new PropertyEnumerator(p);
        }

        private static Property Find(List<Property> props, int id)
        {
            foreach (Property p in props)
            {
                Property found = p.Id == id ? p : Find(p.Children, id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void ShowProperty(PropertyEnumerator e, bool show)
        {
            e.Property.Visible = show;
            UpdateView();
        }

        public void ExpandProperty(PropertyEnumerator e, bool expand)
        {
            if (e.Property.Expanded == expand)
                return;
            e.Property.Expanded = expand;
            UpdateView();
            OnPropertyExpanded(new PropertyExpandedEventArgs(e));
        }

        public void SelectProperty(PropertyEnumerator e)
        {
            if (_editing != e.Property)
                HideInPlaceControl();
            if (_selected != null)
                _selected.Selected = false;
            _selected = e.Property;
            _selected.Selected = true;
            UpdateView();
            OnPropertySelected(new PropertySelectedEventArgs(e));
        }

        public void SelectAndFocusProperty(PropertyEnumerator e, bool focus)
        {
            if (_selected != e.Property)
                SelectProperty(e);
            ShowInPlaceControl(e, focus);
        }

        public void EnsureVisible(PropertyEnumerator e)
        {
            foreach (Row row in VisibleRows())
            {
                if (row.Property != e.Property)
                    continue;
                if (row.Top < _scrollY)
                    ScrollTo(row.Top);
                else if (row.Top + row.Height > _scrollY + RowsHeight)
                    ScrollTo(row.Top + row.Height - RowsHeight);
            }
        }

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            _updating--;
            UpdateView();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
        }

        protected virtual void OnPropertySelected(PropertySelectedEventArgs e)
        {
        }

        protected virtual void OnPropertyExpanded(PropertyExpandedEventArgs e)
        {
        }

        protected virtual void OnValueValidation(ValueValidationEventArgs e)
        {
        }

        #endregion

        #region Layout and painting

        private struct Row
        {
            public Property Property;
            public int Top;
            public int Height;
        }

        private int RowHeight
        {
            get { return Font.Height + PropertyVerticalMargin; }
        }

        private int RowsHeight
        {
            get { return Math.Max(0, ClientSize.Height - (CommentsVisibility ? CommentsHeight + 3 : 0)); }
        }

        private int RowsWidth
        {
            get { return ClientSize.Width - (_vScroll.Visible ? _vScroll.Width : 0); }
        }

        internal int ContentLeft(Property p)
        {
            return LeftColumnWidth + p.Level * Indent;
        }

        private List<Row> VisibleRows()
        {
            List<Row> rows = new List<Row>();
            int top = 0;
            AddRows(_roots, rows, ref top);
            return rows;
        }

        private void AddRows(List<Property> props, List<Row> rows, ref int top)
        {
            foreach (Property p in props)
            {
                if (!p.Visible)
                    continue;
                Row row = new Row { Property = p, Top = top, Height = RowHeight * Math.Max(1, p.HeightMultiplier) };
                rows.Add(row);
                top += row.Height;
                if (p.Expanded)
                    AddRows(p.Children, rows, ref top);
            }
        }

        private void ScrollTo(int y)
        {
            _scrollY = y;
            UpdateView();
        }

        // Recomputes the scroll range and the in-place control's place, then repaints.
        private void UpdateView()
        {
            if (_updating > 0)
                return;
            List<Row> rows = VisibleRows();
            int contentHeight = rows.Count == 0 ? 0 : rows[rows.Count - 1].Top + rows[rows.Count - 1].Height;
            int maxScroll = Math.Max(0, contentHeight - RowsHeight);
            _scrollY = Math.Max(0, Math.Min(_scrollY, maxScroll));
            _syncingScroll = true;
            _vScroll.Visible = maxScroll > 0;
            _vScroll.SetBounds(ClientSize.Width - _vScroll.Width, 0, _vScroll.Width, RowsHeight);
            if (maxScroll > 0)
            {
                // LargeChange never exceeds Maximum on the way, so the last value reached is maxScroll.
                _vScroll.LargeChange = 1;
                _vScroll.Maximum = contentHeight - 1;
                _vScroll.LargeChange = Math.Max(1, RowsHeight);
                _vScroll.SmallChange = RowHeight;
                _vScroll.Value = _scrollY;
            }
            _syncingScroll = false;
            if (_inPlace != null)
            {
                _inPlace.Visible = false;
                foreach (Row row in rows)
                {
                    if (row.Property == _editing && row.Top >= _scrollY && row.Top + row.Height <= _scrollY + RowsHeight)
                    {
                        _inPlace.Bounds = ValueRect(new Rectangle(0, row.Top - _scrollY, RowsWidth, row.Height));
                        _inPlace.Visible = true;
                    }
                }
            }
            Invalidate();
        }

        private Rectangle ValueRect(Rectangle rowRect)
        {
            int split = LeftColumnWidth + (int)((rowRect.Width - LeftColumnWidth) * LabelColumnWidthRatio);
            return new Rectangle(split + 1, rowRect.Y, rowRect.Right - split - 1, rowRect.Height - 1);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateView();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateView();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush back = new SolidBrush(GridBackColor))
                g.FillRectangle(back, ClientRectangle);
            int width = RowsWidth;
            int rowsHeight = RowsHeight;
            g.SetClip(new Rectangle(0, 0, width, rowsHeight), System.Drawing.Drawing2D.CombineMode.Intersect);
            foreach (Row row in VisibleRows())
            {
                Rectangle rect = new Rectangle(0, row.Top - _scrollY, width, row.Height);
                if (rect.Bottom > 0 && rect.Top < rowsHeight)
                    PaintRow(g, row.Property, rect);
            }
            g.ResetClip();
            if (CommentsVisibility)
                PaintComments(g, new Rectangle(0, rowsHeight + 3, ClientSize.Width, ClientSize.Height - rowsHeight - 3));
        }

        private void PaintRow(Graphics g, Property p, Rectangle rect)
        {
            PropertyEnumerator e = new PropertyEnumerator(p);
            if (LeftColumnWidth > 0)
                _drawManager.DrawLeftColumnBackground(g, new Rectangle(0, rect.Y, LeftColumnWidth, rect.Height), e);
            Rectangle rowRect = new Rectangle(LeftColumnWidth, rect.Y, rect.Width - LeftColumnWidth, rect.Height);
            Rectangle valueRect = ValueRect(rect);
            bool highlighted = p.Selected && GridContainsFocus;
            Color textColor = !p.Enabled ? SystemColors.GrayText : highlighted ? HighlightedTextColor : p.ForeColor;

            if (p.Value != null)
                _drawManager.DrawPropertyLabelBackground(g, new Rectangle(rowRect.X, rect.Y, valueRect.X - 1 - rowRect.X, rect.Height), e);
            else if (p is SubCategory)
                _drawManager.DrawSubCategoryLabelBackground(g, ContentLeft(p), rowRect, e);
            else
                _drawManager.DrawCategoryLabelBackground(g, rowRect, e);

            int x = ContentLeft(p);
            if (ImageList != null && p.ImageIndex >= 0 && p.ImageIndex < ImageList.Images.Count)
            {
                g.DrawImage(ImageList.Images[p.ImageIndex], x + 2, rect.Y + (rect.Height - ImageList.ImageSize.Height) / 2);
                x += ImageList.ImageSize.Width + 4;
            }
            x += GlobalTextMargin / 2;
            int right = p.Value != null ? valueRect.X - 1 : rect.Right;
            Rectangle labelRect = new Rectangle(x, rect.Y, Math.Max(0, right - x), rect.Height);

            if (p.Value != null)
            {
                Win32Calls.DrawText(g, p.DisplayName, ref labelRect, Font, textColor, Win32Calls.DT_VCENTER | Win32Calls.DT_SINGLELINE | Win32Calls.DT_END_ELLIPSIS);
                _drawManager.DrawPropertyValueBackground(g, valueRect, e, PropertyValue.DrawValueIn.GridCell);
                Rectangle valueTextRect = new Rectangle(valueRect.X + GlobalTextMargin / 2, valueRect.Y, valueRect.Width - GlobalTextMargin / 2, valueRect.Height);
                Win32Calls.DrawText(g, p.Value.DisplayString, ref valueTextRect, Font, p.Value.ReadOnly ? ReadOnlyForeColor : textColor, Win32Calls.DT_VCENTER | Win32Calls.DT_SINGLELINE | Win32Calls.DT_END_ELLIPSIS);
                using (Pen pen = new Pen(GridColor))
                    g.DrawLine(pen, valueRect.X - 1, rect.Y, valueRect.X - 1, rect.Bottom);
            }
            else if (p is SubCategory)
                _drawManager.DrawSubCategoryLabelText(g, rowRect, labelRect, textColor, e);
            else
                _drawManager.DrawCategoryLabelText(g, rowRect, labelRect, textColor, e);

            using (Pen pen = new Pen(GridColor))
                g.DrawLine(pen, LeftColumnWidth, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
            if (p.Children.Count > 0)
                _drawManager.DrawPlusMinusSign(g, this, rect, e);
        }

        private void PaintComments(Graphics g, Rectangle rect)
        {
            _drawManager.DrawCommentsGap(g, new Rectangle(0, rect.Y - 3, rect.Width, 3));
            _drawManager.DrawCommentsBackground(g, rect);
            if (_selected == null)
                return;
            rect.Inflate(-GlobalTextMargin, -GlobalTextMargin / 2);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                Rectangle titleRect = new Rectangle(rect.X, rect.Y, rect.Width, bold.Height);
                Win32Calls.DrawText(g, _selected.DisplayName, ref titleRect, bold, CommentsForeColor, Win32Calls.DT_SINGLELINE | Win32Calls.DT_END_ELLIPSIS);
            }
            Rectangle textRect = new Rectangle(rect.X, rect.Y + Font.Height + 4, rect.Width, rect.Height - Font.Height - 4);
            Win32Calls.DrawText(g, _selected.Comment, ref textRect, Font, CommentsForeColor, Win32Calls.DT_WORDBREAK | Win32Calls.DT_END_ELLIPSIS);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Y >= RowsHeight)
                return;
            foreach (Row row in VisibleRows())
            {
                Rectangle rect = new Rectangle(0, row.Top - _scrollY, RowsWidth, row.Height);
                if (!rect.Contains(e.Location))
                    continue;
                PropertyEnumerator en = new PropertyEnumerator(row.Property);
                if (row.Property.Children.Count > 0 && row.Property.GetSignRect(rect, en).Contains(e.Location))
                    ExpandProperty(en, !row.Property.Expanded);
                else
                    SelectProperty(en);
                return;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollTo(_scrollY - e.Delta / 120 * 3 * RowHeight);
        }

        #endregion

        #region In-place editing

        private void ShowInPlaceControl(PropertyEnumerator e, bool focus)
        {
            Property p = e.Property;
            if (p.Value == null || p.Value.ReadOnly || !p.Enabled || _editing == p)
                return;
            HideInPlaceControl();
            PropertyFeel feel = p.Feel ?? DefaultFeel;
            if (feel == GetRegisteredFeel("trackbar"))
            {
                PropInPlaceTrackbar trackbar = new PropInPlaceTrackbar();
                trackbar.ValueChanged += delegate { if (trackbar.RealtimeChange) Commit(); };
                trackbar.MouseUp += delegate { Commit(); };
                _inPlace = trackbar;
            }
            else
            {
                TextBox textBox = new TextBox();
                textBox.BorderStyle = BorderStyle.None;
                textBox.KeyDown += delegate(object sender, KeyEventArgs k)
                {
                    if (k.KeyCode != Keys.Enter)
                        return;
                    k.SuppressKeyPress = true;
                    Commit();
                };
                _inPlace = textBox;
            }
            _editing = p;
            ShowInPlaceValue();
            p.InPlaceCtrlInAction = _inPlace;
            Controls.Add(_inPlace);
            UpdateView();
            if (InPlaceCtrlVisible != null)
                InPlaceCtrlVisible(this, new InPlaceCtrlVisibleEventArgs(_inPlace));
            if (focus)
                _inPlace.Focus();
        }

        private void HideInPlaceControl()
        {
            if (_inPlace == null)
                return;
            Control inPlace = _inPlace;
            _editing.InPlaceCtrlInAction = null;
            _inPlace = null;
            _editing = null;
            Controls.Remove(inPlace);
            inPlace.Dispose();
        }

        // Puts the edited value into the in-place control (a trackbar keeps it within its range).
        private void ShowInPlaceValue()
        {
            TrackBar trackbar = _inPlace as TrackBar;
            if (trackbar != null)
                trackbar.Value = Math.Max(trackbar.Minimum, Math.Min(trackbar.Maximum, Convert.ToInt32(_editing.Value.DisplayString)));
            else
                _inPlace.Text = _editing.Value.DisplayString;
        }

        private string InPlaceText()
        {
            TrackBar trackbar = _inPlace as TrackBar;
            return trackbar != null ? trackbar.Value.ToString() : _inPlace.Text;
        }

        // Converts the in-place control's text to the value's type: a text that does not convert is
        // reported through OnValueValidation and the value stays; else the value is set and OnPropertyChanged follows.
        private void Commit()
        {
            if (_inPlace == null)
                return;
            PropertyEnumerator e = new PropertyEnumerator(_editing);
            string text = InPlaceText();
            if (text == _editing.Value.DisplayString)
                return;
            object value;
            try
            {
                value = _editing.Value.Parse(text);
            }
            catch (Exception ex)
            {
                OnValueValidation(new ValueValidationEventArgs(e, ValueValidationResults.Invalid, (ex.InnerException ?? ex).Message));
                return;
            }
            _editing.Value.SetValue(value);
            OnPropertyChanged(new PropertyChangedEventArgs(e));
            if (_inPlace != null && InPlaceText() != _editing.Value.DisplayString)
                ShowInPlaceValue();
            Invalidate();
        }

        #endregion
    }

    public class CustomDrawManager
    {
        public PropertyGrid Grid { get; set; }
        public bool DrawSelectedStateAsFocusRect { get; set; }

        private void Fill(Graphics graphics, Color color, Rectangle rect)
        {
            using (SolidBrush brush = new SolidBrush(color))
                graphics.FillRectangle(brush, rect);
        }

        private Color RowBackColor(PropertyEnumerator enumSelf, Color normal)
        {
            if (!enumSelf.Property.Selected)
                return normal;
            return Grid.GridContainsFocus ? Grid.SelectedBackColor : Grid.SelectedNotFocusedBackColor;
        }

        public virtual void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            Fill(graphics, SystemColors.Control, rect);
        }

        public virtual void DrawPropertyLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Fill(graphics, RowBackColor(enumSelf, Grid.GridBackColor), rect);
        }

        public virtual void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumerator, PropertyValue.DrawValueIn drawValueIn)
        {
            Fill(graphics, Grid.GridBackColor, rect);
        }

        public virtual void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Fill(graphics, RowBackColor(enumSelf, SystemColors.Control), rect);
        }

        public virtual void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Fill(graphics, RowBackColor(enumSelf, SystemColors.Control), rect);
        }

        public virtual void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            using (Font font = new Font(Grid.Font, FontStyle.Bold))
                Win32Calls.DrawText(graphics, enumSelf.Property.DisplayName, ref labelRect, font, textColor, Win32Calls.DT_VCENTER | Win32Calls.DT_SINGLELINE | Win32Calls.DT_END_ELLIPSIS);
        }

        public virtual void DrawSubCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            DrawCategoryLabelText(graphics, rect, labelRect, textColor, enumSelf);
        }

        public virtual void DrawCommentsBackground(Graphics graphics, Rectangle commentRect)
        {
            Fill(graphics, SystemColors.Control, commentRect);
        }

        public virtual void DrawCommentsGap(Graphics graphics, Rectangle rect)
        {
            Fill(graphics, Grid.BackColor, rect);
        }

        public virtual void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {
            Rectangle r = propEnum.Property.GetSignRect(itemRect, propEnum);
            Fill(graphics, SystemColors.Window, r);
            graphics.DrawRectangle(SystemPens.ControlDark, r);
            int x = r.X + r.Width / 2, y = r.Y + r.Height / 2;
            graphics.DrawLine(SystemPens.ControlText, x - 2, y, x + 2, y);
            if (!propEnum.Property.Expanded)
                graphics.DrawLine(SystemPens.ControlText, x, y - 2, x, y + 2);
        }
    }

    public class LightColorDrawManager : CustomDrawManager
    {
    }

    public class DotnetDrawManager : CustomDrawManager
    {
    }

    // The text calls of user32 that the draw managers use, done with GDI+.
    public static class Win32Calls
    {
        internal const int DT_RIGHT = 0x2;
        internal const int DT_VCENTER = 0x4;
        internal const int DT_WORDBREAK = 0x10;
        internal const int DT_SINGLELINE = 0x20;
        internal const int DT_NOPREFIX = 0x800;
        internal const int DT_END_ELLIPSIS = 0x8000;
        internal const int DT_RTLREADING = 0x20000;

        public static void DrawText(Graphics graphics, string text, ref Rectangle rect, Font font, Color color, int flags)
        {
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(color))
            {
                format.Alignment = (flags & DT_RIGHT) != 0 ? StringAlignment.Far : StringAlignment.Near;
                format.LineAlignment = (flags & DT_VCENTER) != 0 ? StringAlignment.Center : StringAlignment.Near;
                if ((flags & DT_WORDBREAK) == 0 || (flags & DT_SINGLELINE) != 0)
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                if ((flags & DT_RTLREADING) != 0)
                    format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                format.HotkeyPrefix = (flags & DT_NOPREFIX) != 0 ? System.Drawing.Text.HotkeyPrefix.None : System.Drawing.Text.HotkeyPrefix.Show;
                format.Trimming = (flags & DT_END_ELLIPSIS) != 0 ? StringTrimming.EllipsisCharacter : StringTrimming.None;
                graphics.DrawString(text, font, brush, rect, format);
            }
        }

        public static Size GetTextExtent(Graphics graphics, string text, Font font)
        {
            return Size.Ceiling(graphics.MeasureString(text ?? string.Empty, font));
        }
    }
}

namespace VisualHint.SmartPropertyGrid.Feels
{
    // A registered way of editing a value ("list", "trackbar", ...): the grid's in-place control follows its name.
    public class PropertyFeel
    {
        internal PropertyFeel()
        {
        }
    }

    public class PropInPlaceTrackbar : TrackBar
    {
        public PropInPlaceTrackbar()
        {
            AutoSize = false;
            Maximum = 100;
            TickFrequency = 5;
        }

        // When set, every move of the thumb commits the value at once.
        public bool RealtimeChange { get; set; }
    }
}
