/*
 * A strip of up to ten image buttons for item and page actions, hidden unless the constructor's
 * flag set or a visibility setter shows them. InitializeComponent builds an inner table holding
 * the buttons and places it in the single cell of this outer table. Each button's Click goes to a
 * private handler that re-raises it through a matching public event backed by a private delegate
 * field. That handler passes the button itself as sender, not this control. After construction,
 * callers set tooltips and switch enabling and visibility through the setter methods.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using System.Drawing;

namespace calravia.common.Grids.Misc
{
  /// <summary>Provides a usercontrol for managing items.</summary>
  public class BTItemManager : TableLayoutPanel
  {
    /// <summary>Declares enumeration of visible buttons.</summary>
    [Flags]
    public enum VisibleButtons
    {
      /// <summary>Add.</summary>
      Add = 0x1,
      /// <summary>Second add.</summary>
      Add2 = 0x2,
      /// <summary>Remove.</summary>
      Remove = 0x4,
      /// <summary>Remove all.</summary>
      RemoveAll = 0x8,
      /// <summary>Add page.</summary>
      AddPage = 0x10,
      /// <summary>Remove page.</summary>
      RemovePage = 0x20,
      /// <summary>Rename page.</summary>
      RenamePage = 0x40,
      /// <summary>Populate.</summary>
      Populate = 0x80,
      /// <summary>Move up.</summary>
      MoveUp = 0x100,
      /// <summary>Move down.</summary>
      MoveDown = 0x200,
    }

    /// <summary>Declare delegate for a event handler.</summary>
    public delegate void EventHandler(Object sender, System.EventArgs e);

    /// <summary>
    /// Backing delegates for the public events below; each stays null until a handler subscribes,
    /// which is why the click handlers check for null before invoking.
    /// </summary>
    EventHandler AddClickEvent;
    EventHandler Add2ClickEvent;
    EventHandler RemoveClickEvent;
    EventHandler RemoveAllClickEvent;
    EventHandler AddPageClickEvent;
    EventHandler RemovePageClickEvent;
    EventHandler RenamePageClickEvent;
    EventHandler PopulateClickEvent;
    EventHandler MoveUpClickEvent;
    EventHandler MoveDownClickEvent;

    /// <summary>Fired when the button 'Add' clicked.</summary>
    public event EventHandler AddClick
    {
      // The custom accessors combine delegates directly, so adding the same handler twice makes it
      // run twice per click, and one removal takes out only one copy.
      add { AddClickEvent += value; }
      remove { AddClickEvent -= value; }
    }

    /// <summary>Fired when the button 'Add2' clicked.</summary>
    public event EventHandler Add2Click
    {
      add { Add2ClickEvent += value; }
      remove { Add2ClickEvent -= value; }
    }

    /// <summary>Fired when the button 'Remove' clicked.</summary>
    public event EventHandler RemoveClick
    {
      add { RemoveClickEvent += value; }
      remove { RemoveClickEvent -= value; }
    }

    /// <summary>Fired when the button 'RemoveAll' clicked.</summary>
    public event EventHandler RemoveAllClick
    {
      add { RemoveAllClickEvent += value; }
      remove { RemoveAllClickEvent -= value; }
    }

    /// <summary>Fired when the button 'AddPage' clicked.</summary>
    public event EventHandler AddPageClick
    {
      add { AddPageClickEvent += value; }
      remove { AddPageClickEvent -= value; }
    }

    /// <summary>Fired when the button 'RemovePage' clicked.</summary>
    public event EventHandler RemovePageClick
    {
      add { RemovePageClickEvent += value; }
      remove { RemovePageClickEvent -= value; }
    }

    /// <summary>Fired when the button 'RenamePage' clicked.</summary>
    public event EventHandler RenamePageClick
    {
      add { RenamePageClickEvent += value; }
      remove { RenamePageClickEvent -= value; }
    }

    /// <summary>Fired when the button 'Populate' clicked.</summary>
    public event EventHandler PopulateClick
    {
      add { PopulateClickEvent += value; }
      remove { PopulateClickEvent -= value; }
    }

    /// <summary>Fired when the button 'MoveUp' clicked.</summary>
    public event EventHandler MoveUpClick
    {
      add { MoveUpClickEvent += value; }
      remove { MoveUpClickEvent -= value; }
    }

    /// <summary>Fired when the button 'MoveDown' clicked.</summary>
    public event EventHandler MoveDownClick
    {
      add { MoveDownClickEvent += value; }
      remove { MoveDownClickEvent -= value; }
    }


    /// <summary>
    /// Created in InitializeComponent, so they are null until that runs; the constructor's flag
    /// checks and every setter depend on it having been called first.
    /// </summary>
    UIButton uiButtonAdd;
    UIButton uiButtonAdd2;
    UIButton uiButtonRemove;
    UIButton uiButtonRemoveAll;
    UIButton uiButtonAddPage;
    UIButton uiButtonRemovePage;
    UIButton uiButtonRenamePage;
    UIButton uiButtonPopulate;
    UIButton uiButtonMoveUp;
    UIButton uiButtonMoveDown;

    /// <summary>
    /// Inner grid that lays the buttons out in one row; it fills the single cell of this outer
    /// panel.
    /// </summary>
    TableLayoutPanel _tableLayoutPanel;


    /// <summary>Initializes a new instance of the <code>BTItemManager</code> class.</summary>
    public BTItemManager(VisibleButtons visibleButtons)
    {
      // Must run before the flag checks because it creates the buttons; it also sets every button
      // to Visible = false, so the checks below only ever turn buttons on.
      this.InitializeComponent();

      // Each check masks one bit: for Add | Remove, 0x5 & 0x1 equals 0x1 so Add is shown, while
      // 0x5 & 0x2 is 0 so Add2 stays hidden. An unset flag leaves its button hidden rather than
      // hiding it again.
      if ((visibleButtons & VisibleButtons.Add) == VisibleButtons.Add)
      {
        uiButtonAdd.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.Add2) == VisibleButtons.Add2)
      {
        uiButtonAdd2.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.Remove) == VisibleButtons.Remove)
      {
        uiButtonRemove.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.RemoveAll) == VisibleButtons.RemoveAll)
      {
        uiButtonRemoveAll.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.AddPage) == VisibleButtons.AddPage)
      {
        uiButtonAddPage.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.RemovePage) == VisibleButtons.RemovePage)
      {
        uiButtonRemovePage.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.RenamePage) == VisibleButtons.RenamePage)
      {
        uiButtonRenamePage.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.Populate) == VisibleButtons.Populate)
      {
        uiButtonPopulate.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.MoveUp) == VisibleButtons.MoveUp)
      {
        uiButtonMoveUp.Visible = true;
      }

      if ((visibleButtons & VisibleButtons.MoveDown) == VisibleButtons.MoveDown)
      {
        uiButtonMoveDown.Visible = true;
      }
    }



    /// <summary>
    /// Sets all buttons tooltip texts.
    /// </summary>
    public void SetToolTipTexts(string add, string add2, string remove, string removeAll,
      string addPage, string removePage, string renamePage, string populate)
    {
      // Eight-argument overload for callers without move buttons; it passes empty strings as the
      // Move Up and Move Down tooltips.
      this.SetToolTipTexts(add, add2, remove, removeAll,
        addPage, removePage, renamePage, populate, string.Empty, string.Empty);
    }

    /// <summary>
    /// Sets all buttons tooltip texts.
    /// </summary>
    public void SetToolTipTexts(string add, string add2, string remove, string removeAll, 
      string addPage, string removePage, string renamePage, string populate, string moveUp, string moveDown)
    {
      // Every button receives its text here even while hidden, so a later visibility change shows
      // the tooltip already set.
      this.uiButtonAdd.ToolTipText = add;
      this.uiButtonAdd2.ToolTipText = add2;
      this.uiButtonRemove.ToolTipText = remove;
      this.uiButtonRemoveAll.ToolTipText = removeAll;
      this.uiButtonAddPage.ToolTipText = addPage;
      this.uiButtonRemovePage.ToolTipText = removePage;
      this.uiButtonRenamePage.ToolTipText = renamePage;
      this.uiButtonPopulate.ToolTipText = populate;
      this.uiButtonMoveUp.ToolTipText = moveUp;
      this.uiButtonMoveDown.ToolTipText = moveDown;
    }

    /// <summary>
    /// These setters can override the constructor's flags at any time, showing or hiding a button
    /// regardless of what was first requested.
    /// </summary>
    public void SetAddButtonEnabling(bool isEnabled) { this.uiButtonAdd.Enabled = isEnabled; }

    public void SetAddButtonVisibility(bool isVisible) { this.uiButtonAdd.Visible = isVisible; }

    /// <summary>
    /// Add2 has only this enabling setter and Populate has none, so their visibility is fixed by
    /// the constructor's flags.
    /// </summary>
    public void SetAdd2ButtonEnabling(bool isEnabled) { this.uiButtonAdd2.Enabled = isEnabled; }

    /// <summary>
    /// The chained assignment switches Remove and Remove All together; they cannot be enabled
    /// separately through this class.
    /// </summary>
    public void SetRemoveButtonsEnabling(bool isEnabled) { this.uiButtonRemove.Enabled = this.uiButtonRemoveAll.Enabled = isEnabled; }
  
    /// <summary>
    /// Shows or hides both remove buttons as a pair, overriding either one's constructor flag.
    /// </summary>
    public void SetRemoveButtonVisibility(bool isVisible) { this.uiButtonRemove.Visible = this.uiButtonRemoveAll.Visible = isVisible; }

    public void SetAddPageButtonEnabling(bool isEnabled) { this.uiButtonAddPage.Enabled = isEnabled; }

    public void SetAddPageButtonVisibility(bool isVisible) { this.uiButtonAddPage.Visible = isVisible; }

    public void SetRemovePageButtonEnabling(bool isEnabled) { this.uiButtonRemovePage.Enabled = isEnabled; }

    public void SetRemovePageButtonVisibility(bool isVisible) { this.uiButtonRemovePage.Visible = isVisible; }

    public void SetRenamePageButtonEnabling(bool isEnabled) { this.uiButtonRenamePage.Enabled = isEnabled; }

    public void SetRenamePageButtonVisibility(bool isVisible) { this.uiButtonRenamePage.Visible = isVisible; }

    public void SetMoveUpButtonEnabling(bool isEnabled) { this.uiButtonMoveUp.Enabled = isEnabled; }

    public void SetMoveUpButtonVisibility(bool isVisible) { this.uiButtonMoveUp.Visible = isVisible; }

    public void SetMoveDownButtonEnabling(bool isEnabled) { this.uiButtonMoveDown.Enabled = isEnabled; }

    public void SetMoveDownButtonVisibility(bool isVisible) { this.uiButtonMoveDown.Visible = isVisible; }


    /// <summary>
    /// Each click handler forwards the button's sender and arguments unchanged to the matching
    /// event; with no subscriber the click does nothing.
    /// </summary>
    private void uiButtonRemovePage_Click(object sender, System.EventArgs e)
    {
      if (RemovePageClickEvent != null)
        RemovePageClickEvent(sender, e);
    }

    private void uiButtonAddPage_Click(object sender, System.EventArgs e)
    {
      if (AddPageClickEvent != null)
        AddPageClickEvent(sender, e);
    }

    private void uiButtonAdd2_Click(object sender, System.EventArgs e)
    {
      if (Add2ClickEvent != null)
        Add2ClickEvent(sender, e);
    }

    private void uiButtonAdd_Click(object sender, System.EventArgs e)
    {
      if (AddClickEvent != null)
        AddClickEvent(sender, e);
    }

    private void uiButtonRemove_Click(object sender, System.EventArgs e)
    {
      if (RemoveClickEvent != null)
        RemoveClickEvent(sender, e);
    }

    private void uiButtonRemoveAll_Click(object sender, System.EventArgs e)
    {
      if (RemoveAllClickEvent != null) 
        RemoveAllClickEvent(sender, e);
    }

    private void uiButtonPopulate_Click(object sender, System.EventArgs e)
    {
      if (PopulateClickEvent != null)
        PopulateClickEvent(sender, e);
    }

    private void uiButtonRenamePage_Click(object sender, EventArgs e)
    {
      if (RenamePageClickEvent != null)
        RenamePageClickEvent(sender, e);
    }

    private void uiButtonMoveUp_Click(object sender, EventArgs e)
    {
      if (MoveUpClickEvent != null)
        MoveUpClickEvent(sender, e);
    }

    private void uiButtonMoveDown_Click(object sender, EventArgs e)
    {
      if (MoveDownClickEvent != null)
        MoveDownClickEvent(sender, e);
    }

  	/// <summary>
  	/// Creates the buttons and the inner grid with layout suspended, loading each image from this
  	/// type's resources under the button's name. In the inner grid, column 6 stays empty at a fixed
  	/// 38 pixels, separating the item buttons in columns 0 to 5 from the page buttons in 7 to 9.
  	/// Column 9 takes the remaining width by percent, and Populate sits in column 11 at the right
  	/// end. Every button is 36 by 34 with a 24-pixel image and starts hidden, and the outer panel
  	/// docks to fill its parent.
  	/// </summary>
  	private void InitializeComponent()
  	{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTItemManager));
      this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.uiButtonRemoveAll = new Janus.Windows.EditControls.UIButton();
      this.uiButtonRemove = new Janus.Windows.EditControls.UIButton();
      this.uiButtonAdd = new Janus.Windows.EditControls.UIButton();
      this.uiButtonAdd2 = new Janus.Windows.EditControls.UIButton();
      this.uiButtonPopulate = new Janus.Windows.EditControls.UIButton();
      this.uiButtonAddPage = new Janus.Windows.EditControls.UIButton();
      this.uiButtonRemovePage = new Janus.Windows.EditControls.UIButton();
      this.uiButtonRenamePage = new Janus.Windows.EditControls.UIButton();
      this.uiButtonMoveUp = new Janus.Windows.EditControls.UIButton();
      this.uiButtonMoveDown = new Janus.Windows.EditControls.UIButton();
      this._tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // _tableLayoutPanel
      // 
      this._tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
      this._tableLayoutPanel.ColumnCount = 12;
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanel.Controls.Add(this.uiButtonAdd, 0, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonAdd2, 1, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonRemove, 2, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonRemoveAll, 3, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonMoveUp, 4, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonMoveDown, 5, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonAddPage, 7, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonRemovePage, 8, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonRenamePage, 9, 0);
      this._tableLayoutPanel.Controls.Add(this.uiButtonPopulate, 11, 0);
      this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanel.Location = new System.Drawing.Point(1, 1);
      this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this._tableLayoutPanel.Name = "_tableLayoutPanel";
      this._tableLayoutPanel.RowCount = 1;
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      // 
      // uiButtonAdd
      // 
      this.uiButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonAdd.Image")));
      this.uiButtonAdd.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonAdd.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonAdd.Location = new System.Drawing.Point(1, 3);
      this.uiButtonAdd.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonAdd.Name = "uiButtonAdd";
      this.uiButtonAdd.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonAdd.ShowFocusRectangle = false;
      this.uiButtonAdd.Size = new System.Drawing.Size(36, 34);
      this.uiButtonAdd.TabIndex = 1;
      this.uiButtonAdd.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonAdd.Visible = false;
      this.uiButtonAdd.Click += new System.EventHandler(this.uiButtonAdd_Click);
      // 
      // uiButtonAdd2
      // 
      this.uiButtonAdd2.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonAdd2.Image")));
      this.uiButtonAdd2.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonAdd2.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonAdd2.Location = new System.Drawing.Point(1, 3);
      this.uiButtonAdd2.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonAdd2.Name = "uiButtonAdd2";
      this.uiButtonAdd2.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonAdd2.ShowFocusRectangle = false;
      this.uiButtonAdd2.Size = new System.Drawing.Size(36, 34);
      this.uiButtonAdd2.TabIndex = 1;
      this.uiButtonAdd2.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonAdd2.Visible = false;
      this.uiButtonAdd2.Click += new System.EventHandler(this.uiButtonAdd2_Click);
      // 
      // uiButtonRemove
      // 
      this.uiButtonRemove.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonRemove.Image")));
      this.uiButtonRemove.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonRemove.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonRemove.Location = new System.Drawing.Point(39, 3);
      this.uiButtonRemove.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonRemove.Name = "uiButtonRemove";
      this.uiButtonRemove.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonRemove.ShowFocusRectangle = false;
      this.uiButtonRemove.Size = new System.Drawing.Size(36, 34);
      this.uiButtonRemove.TabIndex = 2;
      this.uiButtonRemove.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonRemove.Visible = false;
      this.uiButtonRemove.Click += new System.EventHandler(this.uiButtonRemove_Click);
      // 
      // uiButtonRemoveAll
      // 
      this.uiButtonRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonRemoveAll.Image")));
      this.uiButtonRemoveAll.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonRemoveAll.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonRemoveAll.Location = new System.Drawing.Point(77, 3);
      this.uiButtonRemoveAll.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonRemoveAll.Name = "uiButtonRemoveAll";
      this.uiButtonRemoveAll.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonRemoveAll.ShowFocusRectangle = false;
      this.uiButtonRemoveAll.Size = new System.Drawing.Size(36, 34);
      this.uiButtonRemoveAll.TabIndex = 3;
      this.uiButtonRemoveAll.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonRemoveAll.Visible = false;
      this.uiButtonRemoveAll.Click += new System.EventHandler(this.uiButtonRemoveAll_Click);
      // 
      // uiButtonAddPage
      // 
      this.uiButtonAddPage.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonAddPage.Image")));
      this.uiButtonAddPage.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonAddPage.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonAddPage.Location = new System.Drawing.Point(1, 3);
      this.uiButtonAddPage.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonAddPage.Name = "uiButtonAddPage";
      this.uiButtonAddPage.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonAddPage.ShowFocusRectangle = false;
      this.uiButtonAddPage.Size = new System.Drawing.Size(36, 34);
      this.uiButtonAddPage.TabIndex = 1;
      this.uiButtonAddPage.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonAddPage.Visible = false;
      this.uiButtonAddPage.Click += new System.EventHandler(this.uiButtonAddPage_Click);
      // 
      // uiButtonRemovePage
      // 
      this.uiButtonRemovePage.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonRemovePage.Image")));
      this.uiButtonRemovePage.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonRemovePage.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonRemovePage.Location = new System.Drawing.Point(1, 3);
      this.uiButtonRemovePage.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonRemovePage.Name = "uiButtonRemovePage";
      this.uiButtonRemovePage.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonRemovePage.ShowFocusRectangle = false;
      this.uiButtonRemovePage.Size = new System.Drawing.Size(36, 34);
      this.uiButtonRemovePage.TabIndex = 1;
      this.uiButtonRemovePage.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonRemovePage.Visible = false;
      this.uiButtonRemovePage.Click += new System.EventHandler(this.uiButtonRemovePage_Click);
      // 
      // uiButtonRenamePage
      // 
      this.uiButtonRenamePage.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonRenamePage.Image")));
      this.uiButtonRenamePage.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonRenamePage.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonRenamePage.Location = new System.Drawing.Point(1, 3);
      this.uiButtonRenamePage.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonRenamePage.Name = "uiButtonRenamePage";
      this.uiButtonRenamePage.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonRenamePage.ShowFocusRectangle = false;
      this.uiButtonRenamePage.Size = new System.Drawing.Size(36, 34);
      this.uiButtonRenamePage.TabIndex = 1;
      this.uiButtonRenamePage.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonRenamePage.Visible = false;
      this.uiButtonRenamePage.Click += new System.EventHandler(this.uiButtonRenamePage_Click);
      // 
      // uiButtonPopulate
      // 
      this.uiButtonPopulate.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonPopulate.Image")));
      this.uiButtonPopulate.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonPopulate.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonPopulate.Location = new System.Drawing.Point(336, 3);
      this.uiButtonPopulate.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonPopulate.Name = "uiButtonPopulate";
      this.uiButtonPopulate.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonPopulate.ShowFocusRectangle = false;
      this.uiButtonPopulate.Size = new System.Drawing.Size(36, 34);
      this.uiButtonPopulate.TabIndex = 4;
      this.uiButtonPopulate.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonPopulate.Visible = false;
      this.uiButtonPopulate.Click += new System.EventHandler(this.uiButtonPopulate_Click);
      // 
      // uiButtonMoveUp
      // 
      this.uiButtonMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonMoveUp.Image")));
      this.uiButtonMoveUp.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonMoveUp.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonMoveUp.Location = new System.Drawing.Point(1, 3);
      this.uiButtonMoveUp.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonMoveUp.Name = "uiButtonMoveUp";
      this.uiButtonMoveUp.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonMoveUp.ShowFocusRectangle = false;
      this.uiButtonMoveUp.Size = new System.Drawing.Size(36, 34);
      this.uiButtonMoveUp.TabIndex = 1;
      this.uiButtonMoveUp.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonMoveUp.Visible = false;
      this.uiButtonMoveUp.Click += new System.EventHandler(this.uiButtonMoveUp_Click);
      // 
      // uiButtonMoveDown
      // 
      this.uiButtonMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonMoveDown.Image")));
      this.uiButtonMoveDown.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
      this.uiButtonMoveDown.ImageSize = new System.Drawing.Size(24, 24);
      this.uiButtonMoveDown.Location = new System.Drawing.Point(336, 3);
      this.uiButtonMoveDown.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.uiButtonMoveDown.Name = "uiButtonMoveDown";
      this.uiButtonMoveDown.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
      this.uiButtonMoveDown.ShowFocusRectangle = false;
      this.uiButtonMoveDown.Size = new System.Drawing.Size(36, 34);
      this.uiButtonMoveDown.TabIndex = 4;
      this.uiButtonMoveDown.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
      this.uiButtonMoveDown.Visible = false;
      this.uiButtonMoveDown.Click += new System.EventHandler(this.uiButtonMoveDown_Click);
      // 
      // btItemManager
      // 
      this.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
      this.ColumnCount = 1;
      this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.Controls.Add(this._tableLayoutPanel, 0, 0);
      this.Name = "btItemManager";
      this.RowCount = 1;
      this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);

  	}

  }
}
