/*
 * Uses a property grid as an operation log. Each logged message becomes a category row whose text
 * is the message and whose icon index is the message type's numeric value. Rows go to the top
 * level unless a group opened by StartOperationGroup exists and nesting is requested; then they
 * become subcategories of that group. Every row added through AddOperationAction is recorded with
 * its type, so Redraw can hide detail rows in the Short view. Clear resets the id counter, the
 * record list and the open group together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace calravia.common.Grids.PropertyGrids
{
	public class PrpProtocolOperations : VisualHint.SmartPropertyGrid.PropertyGrid
	{
		/// <summary>
		/// This is the left column width used in categorized mode; non-categorized mode uses 0.
		/// </summary>
		private const int	DefLeftColumnWidth = 12;
		/// <summary>
		/// Holds the id for the next appended row. It is post-incremented on each append, so ids
		/// run 0, 1, 2 and so on until ResetID, and Redraw finds rows again by these ids.
		/// </summary>
		protected int Id;
		private IContainer components;
		public ImageList imgList;

		public PrpProtocolOperations() : this(false)
		{
		}


		/// <summary>
		/// Starts true and is set to true around AddOperation's programmatic selection, then back
		/// to false.
		/// </summary>
		protected bool _noSelect = true;
		private List<BTPropertyEnumerator> _prpListModel = new List<BTPropertyEnumerator>();

		public PrpProtocolOperations( bool categorized )
		{
			// The control is sized to the primary screen's working area. AddOperationAction
			// compares measured text against this Width to pick row heights.
			Height = Screen.PrimaryScreen.WorkingArea.Height;
			Width = Screen.PrimaryScreen.WorkingArea.Width;

			Dock = DockStyle.None;
			Padding = new Padding(0, 0, 0, 0);
			Margin = new Padding(0, 0, 10, 6);
			DoubleBuffered = true;
			ToolTipMode = ToolTipModes.ToolTipsOnValuesAndLabels;
			ReadOnlyVisual = ReadOnlyVisuals.ReadOnlyFeel;
			DefaultFeel = GetRegisteredFeel("list");
			DrawingManager = DrawManagers.CustomDrawManager;
			DrawManager = new ProtocolDrawManager();
			// These colours are set on the ProtocolDrawManager just assigned; it uses
			// SelectedBackColor for focused selected categories.
			DrawManager.Grid.SelectedBackColor = Color.LightGray;
			DrawManager.Grid.SelectedNotFocusedBackColor = Color.LightGray;
			HighlightedTextColor = Color.Black;
			CommentsVisibility = false;

			PropertyVerticalMargin = 15;
			GridColor = Color.Gray;
			GridBackColor = Color.WhiteSmoke;
			Font = new Font("Tahoma", 9.0F, FontStyle.Regular, GraphicsUnit.Point, 0);

			_categorized = categorized;
			if ( categorized )
			{
				LeftColumnWidth = DefLeftColumnWidth;
			}
			else
			{
				LeftColumnWidth = 0;
			}

			AutoScroll = false;

			// InitializeComponent creates imgList, so SetImages must come after it. Before that
			// call imgList is null.
			InitializeComponent ();
			SetImages(imgList);
		}

		/// <summary>
		/// Declared with new, not override, so a call through a base-typed reference runs only the
		/// base Clear. In that case the ids, the recorded rows and the open group are left as they
		/// were.
		/// </summary>
		public new void Clear ()
		{
			base.Clear();

			ResetID ();
			_prpListModel.Clear ();
			// With no open group, later underRootCategory adds land at the top level until
			// StartOperationGroup runs again.
			_root = null;
		}

		/// <summary>
		/// The numeric values double as image indexes. They match the imgList keys set in
		/// InitializeComponent: OpGroupStart is 0 and so on up to Success at 13. Undefined gives
		/// index -1.
		/// </summary>
		public enum PrpGridMessageType
		{
			Undefined = -1,
			OpGroupStart = 0,
			OpGroupEnd,
			OpStart,
			OpStepOK,
			OpStepKO,
			OpInfo,
			OpEndWithWarning,
			OpEndWithSuccess,
			OpEndWithError,
			OpSkipped,
			Info,
			Warning,
			Error,
			Success, 
		}

		public enum PrpView
		{
			Undefined = -1,
			Detailed = 0,
			Short
		}

		#region implementation

		/// <summary>
		/// Setting this property immediately resizes the left column to 12 or 0.
		/// </summary>
		public bool Categorized
		{
			get { return _categorized; }
			set
			{
				_categorized = value;
				if ( value )
				{
					LeftColumnWidth = DefLeftColumnWidth;
				}
				else
				{
					LeftColumnWidth = 0;
				}
			}
		}

		protected override void OnPropertySelected( PropertySelectedEventArgs e )
		{
			base.OnPropertySelected (e);
		}

		//OEM Methods
		public void ResetID ()
		{
			Id = 0;
		}

		public void AddOperation( PrpGridMessageType prpGridMessageType, string operationText )
		{
			AddOperation( prpGridMessageType, operationText, false );
		}

		/// <summary>
		/// Adds the row, scrolls it into view and selects it. Any exception raised along the way is
		/// swallowed, so the caller never learns that the add failed.
		/// </summary>
		public void AddOperation ( PrpGridMessageType prpGridMessageType, string operationText, bool underRootCategory )
		{
			try
			{
				PropertyEnumerator e = AddOperationAction ( prpGridMessageType, operationText, underRootCategory );

				EnsureVisible ( e );
				_noSelect = true;
				SelectProperty ( e );
				_noSelect = false;
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Adds the row without scrolling or selecting. Unlike AddOperation, exceptions reach the
		/// caller.
		/// </summary>
		public void AddOperationWithoutScrollDown ( PrpGridMessageType prpGridMessageType, string operationText )
		{
			try
			{
				AddOperationAction ( prpGridMessageType, operationText, false );
			}
			catch ( Exception ex)
			{
				throw ex;
			}
		}


		public void StartOperationGroup ( string operationText )
		{
			// Always opens a new top-level row and makes it the group that later nested adds go
			// under. The row is not recorded in the model list, so Redraw never shows or hides it.
			_root = AppendRootCategory(Id++, operationText);
			_root.Property.ImageIndex = (int) PrpGridMessageType.OpGroupStart;
			FirstRootCategory = _root;
		}


		public void EndOperationGroup ( string operationText )
		{
			// Nests the end row under the open group, or places it at the top level if no group is
			// open. The group stays open afterwards.
			AddOperationAction(PrpGridMessageType.OpGroupEnd, operationText, true);
		}


		/// <summary>
		/// Redraw first shows every recorded row, then in Short view hides the step and message
		/// types listed below. For example, an OpStepOK row is hidden in Short view, while
		/// OpEndWithError, OpEndWithSuccess, OpSkipped, OpStart and OpGroupEnd rows stay visible.
		/// Detailed view leaves every row shown.
		/// </summary>
		public void Redraw ( PrpView viewMode )
		{
			try
			{
				BeginUpdate ();

				PropertyEnumerator item;
				foreach ( BTPropertyEnumerator prpEn in _prpListModel )
				{
					item = FindProperty(prpEn.Prp.Property.Id);
					ShowProperty ( item, true );

					switch ( prpEn.PrpGridMessageType )
					{
						case PrpGridMessageType.OpStepOK:
						case PrpGridMessageType.OpStepKO:
						case PrpGridMessageType.OpInfo:
						case PrpGridMessageType.OpEndWithWarning:
						case PrpGridMessageType.Info:
						case PrpGridMessageType.Warning:
						case PrpGridMessageType.Error:
						case PrpGridMessageType.Success:
							switch ( viewMode )
							{
								case PrpView.Short:
									ShowProperty ( item, false );
									break;
								case PrpView.Detailed:
									/* do not manage */
									break;
							}
							break;

						case PrpGridMessageType.OpGroupStart:
							break;

						case PrpGridMessageType.OpGroupEnd:
							break;

						case PrpGridMessageType.OpStart:
							break;
					}
				}
			}
			finally
			{
				// EndUpdate runs in finally so the grid leaves update mode even if a lookup
				// throws.
				EndUpdate ();
			}
		}


		private PropertyEnumerator AddOperationAction(PrpGridMessageType prpGridMessageType, string operationText, bool underRootCategory)
		{
			PropertyEnumerator item = null;

			// Nesting needs both an open group and the flag; if either is missing, the row becomes
			// a new top-level category.
			if ( _root == null || !underRootCategory )
			{
				item = AppendRootCategory(Id++, operationText);
			}
			else
			{
				item = AppendSubCategory(_root, Id++, operationText);
			}

			item.Property.ImageIndex = (int) prpGridMessageType;

			//	Salvo il contatore di riferimento dell'operazione e dell'esito per poter 
			//	filtrare la visualizzazione dei messaggi solo per operazione andata male
			_prpListModel.Add(new BTPropertyEnumerator(item, prpGridMessageType));

			// Row height grows with the measured text width. With Width = 1000, text wider than
			// 960 and narrower than 1860 gets a double-height row, and text wider than 1860 gets a
			// triple-height row.
			Graphics graphics = CreateGraphics();
			SizeF sizeF = graphics.MeasureString(operationText, Font);
			graphics.Dispose();

			item.Property.HeightMultiplier = 1;
			if ( sizeF.Width > Width - 40 && sizeF.Width < 2 * Width - 140 )
			{
				item.Property.HeightMultiplier = 2;
			}
			else if ( sizeF.Width > 2 * Width - 140 )
			{
				item.Property.HeightMultiplier = 3;
			}

			// This is reset after every add to the open group's row, or null when no group is
			// open.
			FirstRootCategory = _root;

			return item;
		}


		public void SetImages ( ImageList imageList )
		{
			ImageList = imageList;
		}

		#endregion

		#region Component Designer generated code
		
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrpProtocolOperations));
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
                        
            // 
            // imgList
            //
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "OpGroupStart");
			this.imgList.Images.SetKeyName(1, "OpGroupEnd");
			this.imgList.Images.SetKeyName(2, "OpStart");
			this.imgList.Images.SetKeyName(3, "OpStepOK");
			this.imgList.Images.SetKeyName(4, "OpStepKO");
			this.imgList.Images.SetKeyName(5, "OpInfo");
			this.imgList.Images.SetKeyName(6, "OpEndWithWarning");
			this.imgList.Images.SetKeyName(7, "OpEndWithSuccess");
			this.imgList.Images.SetKeyName(8, "OpEndWithError");
			this.imgList.Images.SetKeyName(9, "OpSkipped");
			this.imgList.Images.SetKeyName(10, "Info");
			this.imgList.Images.SetKeyName(11, "Warning");
			this.imgList.Images.SetKeyName(12, "Error");
			this.imgList.Images.SetKeyName(13, "Success");
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Kept in step with LeftColumnWidth by the constructor and the Categorized setter.
		/// </summary>
		private bool _categorized;
		/// <summary>
		/// Points to the group row opened by StartOperationGroup and is cleared only by Clear.
		/// </summary>
		private PropertyEnumerator _root;
	}
}
