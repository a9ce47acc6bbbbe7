using System;
using System.Drawing;
using System.Windows.Forms;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.common.Grids.Misc;
using calravia.common.Grids.PropertyGrids;
using VisualHint.SmartPropertyGrid;
using MessageType = calravia.common.Grids.PropertyGrids.PrpProtocolOperations.PrpGridMessageType;

namespace Example
{
	// A page's settings: the port's status (KO past 65535, WA past 49151) colours its row.
	class PageGrid : BTPropertyGrid
	{
		/// <summary>
		/// Must equal the Id the Port row gets in Draw. Errors are filed under this number, the
		/// row's tag is looked up by its own Id, and OnPropertyChanged reacts only to this Id.
		/// </summary>
		private const int PortId = 2;
		private int _port;

		public PageGrid () : base("page", null)
		{
			TrackbarScale = 5;
		}

		public override void SetData ( object data )
		{
			// data must be a boxed int or the cast throws. 0 gives 8080 (OK), 1 gives 53080
			// (warning), 2 gives 98080 (error).
			_port = 8080 + (int) data * 45000;
		}

		public override bool CheckValidity ()
		{
			NodeStatus status;
			return CheckValidity(ValidityCheckModes.All, out status);
		}

		public override bool CheckValidity ( ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus )
		{
			// A fresh status on each check, so a message from an earlier port value does not
			// linger.
			CurrentNodeStatus = new NodeStatus(NodeName);
			if ( _port > 65535 )
				CurrentNodeStatus.AddError(PortId, "The port must be at most 65535");
			else if ( _port > 49151 )
				CurrentNodeStatus.AddWarning(PortId, "Ports past 49151 are dynamic");
			nodeStatus = CurrentNodeStatus;
			// A warning still counts as valid; only the error case returns false.
			return _port <= 65535;
		}

		public override void Draw ( string nodeLabel )
		{
			base.Draw(nodeLabel);
			// Runs before the rows are added, because Add tags each row from CurrentNodeStatus.
			CheckValidity();
			RootEnum = AppendRootCategory(Id++, nodeLabel);
			Add(typeof(string), "Title", nodeLabel, "The page's title").Property.Value.ReadOnly = true;
			Add(typeof(int), "Port", _port, "Type a number; text that is not one is refused");
			Add(typeof(int), "Minutes", 10, "Moves in steps of 5 minutes").Property.Feel = GetRegisteredFeel("trackbar");
		}

		private PropertyEnumerator Add ( Type type, string name, object value, string comment )
		{
			PropertyEnumerator e = AppendManagedProperty(RootEnum, Id, name, type, value, comment);
			// The tag is read with the Id the row was appended with, then Id moves on for the next
			// row.
			e.Property.Tag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id++);
			return e;
		}

		protected override void OnPropertyChanged ( PropertyChangedEventArgs e )
		{
			OnPropertyChanged(e, TrackbarScale);
			if ( e.PropertyEnum.Property.Id != PortId )
				return;
			_port = int.Parse(e.PropertyEnum.Property.Value.DisplayString);
			CheckValidity();
			e.PropertyEnum.Property.Tag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, PortId);
		}
	}

	class MainForm : Form
	{
		private readonly BTPageManager _pages = new BTPageManager();
		private readonly PageGrid _grid = new PageGrid();
		private readonly PrpProtocolOperations _log = new PrpProtocolOperations(true);
		private readonly TextBox _name = new TextBox { Text = "Renamed", Dock = DockStyle.Right, Width = 150 };
		private PrpProtocolOperations.PrpView _view = PrpProtocolOperations.PrpView.Detailed;
		private int _added;

		public MainForm ()
		{
			Text = "calravia.common.Grids example";
			ClientSize = new Size(700, 560);
			BTItemManager buttons = new BTItemManager(BTItemManager.VisibleButtons.AddPage | BTItemManager.VisibleButtons.RemovePage
				| BTItemManager.VisibleButtons.RenamePage | BTItemManager.VisibleButtons.Populate);
			buttons.SetToolTipTexts("", "", "", "", "Add a page", "Remove the page", "Rename the page", "Short or detailed log");
			// Pre-increment, so pages added here start at "Page 1"; "Page 0" comes from the
			// constructor.
			buttons.AddPageClick += delegate { Run("Add page", () => _pages.AddPage("Page " + ++_added)); };
			buttons.RemovePageClick += delegate { Run("Remove page", _pages.RemovePage); };
			buttons.RenamePageClick += delegate { Run("Rename page", () => _pages.RenameSelectedPage(_name.Text)); };
			buttons.PopulateClick += delegate
			{
				_view = _view == PrpProtocolOperations.PrpView.Short ? PrpProtocolOperations.PrpView.Detailed : PrpProtocolOperations.PrpView.Short;
				_log.Redraw(_view);
			};
			_pages.SelectedIndexChanged += (sender, e) =>
			{
				_grid.SetData(e.SelectedId);
				_grid.Draw(e.PageTitle);
			};

			_log.Dock = DockStyle.Fill;
			// Docking is laid out from the last added control back, so the fill band goes in first
			// and gets what the top and bottom bands leave.
			Controls.Add(Band(_grid, DockStyle.Fill, 0));
			Controls.Add(Band(_log, DockStyle.Bottom, 170));
			Controls.Add(Band(_pages, DockStyle.Top, 30));
			Panel top = Band(buttons, DockStyle.Top, 42);
			top.Controls.Add(_name);
			Controls.Add(top);
			// Added after the selection handler is attached, so the grid hears about the first
			// page.
			_pages.AddPage("Page 0");
		}

		private static Panel Band ( Control control, DockStyle dock, int height )
		{
			Panel panel = new Panel { Dock = dock, Height = height };
			panel.Controls.Add(control);
			return panel;
		}

		/// <summary>
		/// A failure is logged and swallowed, so the group is always ended and the form keeps
		/// running.
		/// </summary>
		private void Run ( string action, Action work )
		{
			_log.StartOperationGroup(action);
			try
			{
				_log.AddOperation(MessageType.OpStart, action, true);
				work();
				_log.AddOperation(MessageType.OpStepOK, _pages.UiTab.Tabs.Count + " pages", true);
			}
			catch ( Exception ex )
			{
				_log.AddOperation(MessageType.Error, action + ": " + ex.Message, true);
			}
			_log.EndOperationGroup(action + " ended");
		}

		[STAThread]
		static void Main ()
		{
			Application.Run(new MainForm());
		}
	}
}
