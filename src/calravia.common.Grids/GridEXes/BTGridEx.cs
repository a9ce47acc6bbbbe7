/*
 * Provides an abstract base for Janus GridEX grids that also act as IBTView views. Both
 * constructors run the same styling routine. It fixes look and behaviour: single selection, no
 * column drag, no built-in sorting, no deletion, and a fill dock. Subclasses supply data loading,
 * drawing and validity checks through the abstract members. They can report a status through the
 * shared CurrentNodeStatus instance.
 */
using System.Drawing;
using System.Windows.Forms;
using calravia.BTUtils.validation;
using calravia.common.Grids.PropertyGrids;
using Janus.Windows.GridEX;
using SortOrder = System.Windows.Forms.SortOrder;

namespace calravia.common.Grids.GridEXes
{
	public abstract class BTGridEx : GridEX, IBTView
	{
		protected string NodeName;
		protected BTPropertyTag PrpTag;


		protected BTGridEx ()
		{
			InitComponent ();
		}


		/// <summary>
		/// The node name and image list are stored before styling runs, and InitComponent does not
		/// touch either of them.
		/// </summary>
		protected BTGridEx ( string nodeName, ImageList imageList )
		{
			NodeName = nodeName;
			ImageList = imageList;
			InitComponent ();
		}


		/// <summary>
		/// Some settings are assigned twice, and the later value wins. AllowDelete is set to True
		/// and then to False, so deletion ends up disallowed.
		/// </summary>
		private void InitComponent ()
		{
			  this.Tag = "gridEx";
			  this.Padding = new Padding(0, 0, 0, 0);
			  this.Margin = new Padding(0, 0, 0, 0);

			  this.AllowColumnDrag = false;

            this.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.Empty;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CellToolTip = CellToolTip.RowContent;
            this.AllowDelete = InheritableBoolean.True;
            this.ColumnAutoResize = true;
            this.ControlStyle.ControlTextColor = System.Drawing.Color.Black;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FocusCellFormatStyle.BackColor = System.Drawing.Color.LightGray;
            this.FocusStyle = FocusStyle.ItemFocus;
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.GridLineColor = System.Drawing.Color.DimGray;
            this.GridLineStyle = GridLineStyle.Dotted;
            this.GroupByBoxVisible = false;
            this.HideSelection = HideSelection.Highlight;
            this.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Green;
            this.RowFormatStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.RowFormatStyle.BackColorGradient = System.Drawing.Color.Gainsboro;
            this.RowFormatStyle.BackgroundGradientMode = BackgroundGradientMode.ForwardDiagonal;
            this.SelectedFormatStyle.BackColor = System.Drawing.Color.LightGray;
            this.SelectedInactiveFormatStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ThemedAreas = ThemedArea.None;
            this.TreeLineColor = System.Drawing.Color.DimGray;
            this.UpdateMode = UpdateMode.FirstChange;
            this.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.VisualStyleAreas.CheckBoxStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.TableHeaderFormatStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.Gainsboro;
            this.TableHeaderFormatStyle.BackgroundGradientMode = BackgroundGradientMode.Vertical;
            this.TableHeaderFormatStyle.FontBold = TriState.False;
            this.TableHeaderFormatStyle.ForeColor = System.Drawing.Color.OrangeRed;
            this.TableHeaders = InheritableBoolean.False;

			this.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
			this.AllowDelete = InheritableBoolean.False;
			// With automatic sorting off, header clicks do not reorder rows by themselves. Code
			// that sorts can use SwitchSortOrder to get the next direction.
			this.AutomaticSort = false;
		}


		/// <summary>
		/// Cycles the sort direction. Descending gives Ascending, while Ascending or None gives
		/// Descending, so a column that was never sorted starts descending. Any other value maps to
		/// None.
		/// </summary>
		protected SortOrder SwitchSortOrder (SortOrder sortOrder)
		{
			switch ( sortOrder )
			{
				case SortOrder.Descending:
					return SortOrder.Ascending;
				case SortOrder.Ascending:
				case SortOrder.None:
					return SortOrder.Descending;
				default:
					return SortOrder.None;
			}
		}


		public abstract void SetData ( object data );

		public abstract void Draw ( string nodeLabel );

		[System.Obsolete]
		public abstract bool CheckValidity ();

		/// <summary>
		/// Reports validity for the given mode and hands the resulting status back through
		/// nodeStatus.
		/// </summary>
		public abstract bool CheckValidity ( ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus );

		/// <summary>
		/// A fresh NodeStatus is created for every grid instance, so subclasses start from a
		/// default status.
		/// </summary>
		protected NodeStatus CurrentNodeStatus = new NodeStatus ();
	}
}
