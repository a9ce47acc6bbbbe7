/*
 * A one-cell TableLayoutPanel that fills its parent and holds a DotNetBar TabStrip, used as a bar
 * of named pages. A page is only a tab with text: adding appends and selects it, while removing
 * and renaming act on the current selection. The strip is created in the constructor through
 * InitializeComponent, so every member can rely on it existing. The strip's SelectedTabChanged and
 * TabMoved events are re-raised as this control's SelectedIndexChanged and PageMoved.
 */
#region Using directives

using DevComponents.DotNetBar;

using System;

using System.Windows.Forms;
using System.Drawing;
#endregion

namespace calravia.common.Grids.Misc
{
	/// <summary>
	/// Summary description for BTPageManager.
	/// </summary>
    public class BTPageManager : TableLayoutPanel
	{
		#region Public events

        public event EventHandler SelectedIndexChanged;
		public event PageMovedEventHandler PageMoved;
		/// <summary>
		/// This nested delegate has the same name as System.EventHandler, so inside this class
		/// EventHandler means the version that takes PageManagerEventArgs.
		/// </summary>
		public delegate void EventHandler(object sender, PageManagerEventArgs e);
        public delegate void PageMovedEventHandler(object sender, TabStripTabMovedEventArgs e);
		#endregion Public events


        #region Private Member Data

        private DevComponents.DotNetBar.TabStrip _uiTab;

        #endregion

		#region costruttori

        /// <summary>
        /// Assigning a different strip changes only the strip that the other members read and
        /// write. The handlers attached in InitializeComponent stay on the strip created there, and
        /// the control it holds does not change.
        /// </summary>
        public TabStrip UiTab
        {
            get { return _uiTab; }
            set { _uiTab = value; }
        }
        
        public BTPageManager()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Proprietà

        public int SelectedPageIndex
		{
            get { return _uiTab.SelectedTabIndex; }
			set 
			{
                _uiTab.SelectedTabIndex = value;
			}
		}

        public string SelectedPageName
        {
            get { return _uiTab.SelectedTab.Text; }
        }

        public bool CanReorderTabs
        {
            get { return _uiTab.CanReorderTabs; }
            set { _uiTab.CanReorderTabs = value; }
        }
        #endregion

		#region Public Methods

        public void AddPage(string pageName)
        {
            TabItem t = new TabItem();
            t.Text = pageName;
            
            _uiTab.Tabs.Add(t);
			// Count - 1 is the index of the tab just appended. For example, when the third page is
			// added it gets index 2 and becomes the selected page.
			_uiTab.SelectedTabIndex = (_uiTab.Tabs.Count - 1);
		}

		/// <summary>
		/// Removes whichever tab is currently selected. To remove a specific page, set
		/// SelectedPageIndex first.
		/// </summary>
		public void RemovePage() 
		{
            _uiTab.Tabs.RemoveAt(_uiTab.SelectedTabIndex);
		}
		
		public void RenameSelectedPage(string pageName) 
		{
            _uiTab.SelectedTab.Text  = pageName;
		}

		#endregion

		#region Eventi

        /// <summary>
        /// The event arguments are built from the strip's current index and tab text, not from e.
        /// The strip is forwarded as sender, so subscribers do not receive this control as sender.
        /// </summary>
        private void uiTab_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            PageManagerEventArgs args = new PageManagerEventArgs(_uiTab.SelectedTabIndex, _uiTab.SelectedTab.Text);

            if (this.SelectedIndexChanged != null)
            {
                SelectedIndexChanged(sender, args);
            }
        }
	

		/// <summary>
		/// The strip's move arguments and sender are passed through unchanged. Tab reordering is
		/// turned off in InitializeComponent, so reordering by the user depends on CanReorderTabs
		/// being set to true.
		/// </summary>
		private void _uiTab_TabMoved(object sender, TabStripTabMovedEventArgs e)
		{
            if (this.PageMoved != null)
            {
                PageMoved(sender, e);
            }
        }

		#endregion
    
	    #region Windows Form Designer generated code

        /// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._uiTab = new DevComponents.DotNetBar.TabStrip();
            this.SuspendLayout();
            // 
            // _uiTab
            // 
            this._uiTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this._uiTab.Name = "_uiTab";
            DevComponents.DotNetBar.TabColorScheme tabColorScheme1 = new DevComponents.DotNetBar.TabColorScheme();
            tabColorScheme1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            tabColorScheme1.TabBackground = System.Drawing.Color.Transparent;
            tabColorScheme1.TabItemSelectedBackground = System.Drawing.Color.FromArgb(255, 176, 69);
            tabColorScheme1.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(254, 223, 119);
            tabColorScheme1.TabItemSelectedBorder = System.Drawing.Color.FromArgb(255, 171, 63);
            tabColorScheme1.TabItemHotBackground = System.Drawing.Color.FromArgb(255, 216, 105);
            tabColorScheme1.TabItemHotBackground2 = System.Drawing.Color.FromArgb(255, 229, 156);
            tabColorScheme1.TabItemHotBorder = System.Drawing.Color.FromArgb(255, 189, 105);
            tabColorScheme1.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(254, 223, 119);
            tabColorScheme1.TabItemBackground = System.Drawing.Color.FromArgb(200, 204, 210);
            tabColorScheme1.TabItemBackground = System.Drawing.Color.FromArgb(218, 221, 224);
            tabColorScheme1.TabItemBorder = System.Drawing.Color.FromArgb(137, 137, 137);
            tabColorScheme1.TabItemText = System.Drawing.Color.Black;
            this._uiTab.ColorScheme = tabColorScheme1;
            this._uiTab.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FitContainer;
            this._uiTab.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this._uiTab.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this._uiTab.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this._uiTab.CanReorderTabs = false;
            this._uiTab.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.uiTab_SelectedTabChanged);
            this._uiTab.TabMoved += new DevComponents.DotNetBar.TabStrip.TabMovedEventHandler(this._uiTab_TabMoved);
            // 
            // BTPageManager
            // 
            this.ColumnCount = 1;
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Controls.Add(this._uiTab, 0, 0);
            this.Name = "btPageManager";
            this.RowCount = 1;
            this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.Dock = DockStyle.Fill;
            this.ResumeLayout(false);

		}
		#endregion
    }
}
