/*
 * An abstract SmartPropertyGrid base class: subclasses supply SetData and CheckValidity and build
 * their rows after calling Draw. Every constructor routes through BTPropertyGridImpl, which sets
 * layout, colours, editing behaviour and the shared tooltip renderer. When a property is selected,
 * the grid records its displayed value and enters in-place editing if the value is editable. It
 * then reads the property's Tag to colour the comments area or show a warning tip. Failed value
 * validation is shown as a red VisualTip. The tip provider and tip are static, so all grids share
 * them, and a new tip appears only when none is already displayed.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using Skybound.VisualTips;
using Skybound.VisualTips.Rendering;
using DevComponents.DotNetBar;

using calravia.BTUtils;
using calravia.BTUtils.validation;
using VisualHint.SmartPropertyGrid.Feels;

#endregion

namespace calravia.common.Grids.PropertyGrids
{
	/// <summary>
	/// Base SmartPropertyGrid for all the others.
	/// Don't use this class directly
	/// </summary>
	public abstract class BTPropertyGrid : VisualHint.SmartPropertyGrid.PropertyGrid, IBTView
	{
        /// <summary>
        /// This is still abstract, so every subclass must implement it even though callers are
        /// steered to the overload that takes a mode.
        /// </summary>
        [Obsolete]
        public abstract bool CheckValidity();
        
        /// <summary>
        /// Returns whether the data is valid and hands back the per-item status through nodeStatus.
        /// </summary>
        public abstract bool CheckValidity(ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus);
        public abstract void SetData(object data);

        /// <summary>
        /// These are shared by every grid instance. Each constructed grid replaces the renderer
        /// settings, and IsTipDisplayed on this one provider limits all grids to a single visible
        /// tip.
        /// </summary>
        private static readonly VisualTipProvider vtp = new VisualTipProvider();
        private static readonly VisualTip visualTip = new VisualTip();

        protected PropertyEnumerator RootEnum;
        /// <summary>
        /// This is set once for all grids through SetWarningImage and is read only by
        /// OnValueValidation.
        /// </summary>
        private static Image _warningImage;

        public int ElementNumber;
        protected int Id;

        // Previous value of the property
        protected string PreviousValue;
        
        // An array of ImageList; each one is for each source images of all the node properties
        protected ImageList[] ImageListValues;
        protected string NodeName;

        /// <summary>
        /// Created in the constructor from the node name. Its per-item errors and warnings are what
        /// GridsUtil.GetTagFromStatus turns into tags.
        /// </summary>
        protected NodeStatus CurrentNodeStatus;
        protected BTPropertyTag PrpTag;

        // Trackbar scale factor, default = 1
        private const int DefaultTrackbarScale = 1;
        /// <summary>
        /// Overwritten on every call to OnPropertyChanged(e, arg), so the setter's value lasts only
        /// until the next change.
        /// </summary>
        private int _trackbarScale = DefaultTrackbarScale;

        /// <summary>
        /// Empties the grid and resets the shared per-draw state: the Id counter returns to 0, the
        /// comment colour returns to black (undoing the red set by selecting a KO property), and
        /// the current tag returns to OK.
        /// </summary>
        public virtual void Draw(string nodeLabel)
        {
            this.Clear();
            Id = 0;
            this.CommentsForeColor = Color.Black;
            PrpTag = new BTPropertyTag(PropertyStatusTags.OK);
        }

		#region Constructors
		
		protected BTPropertyGrid()
		{
            this.BTPropertyGridImpl(string.Empty, null);
		}
	
        protected BTPropertyGrid(ImageList imageList)
        {
            this.BTPropertyGridImpl(string.Empty, imageList);
        }
        
        protected BTPropertyGrid(string nodeName, ImageList imageList)
        {
            this.BTPropertyGridImpl(nodeName, imageList);
        }
        #endregion

        /// <summary>
        /// Height and Width are set to the primary screen's working area, but Dock.Fill then sizes
        /// the grid to its parent. An ImageList is assigned only when one is given, so the
        /// parameterless constructor keeps the grid's default.
        /// </summary>
        private void BTPropertyGridImpl(string nodeName, ImageList imageList)
        {
            InPlaceCtrlVisible += new InPlaceCtrlVisibleEventHandler(BTPropertyGrid_InPlaceCtrlVisible);

            CurrentNodeStatus = new NodeStatus(nodeName);
            NodeName = nodeName;

            // Sets grid size
            Height = Screen.PrimaryScreen.WorkingArea.Height;
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            Dock = DockStyle.Fill;

            // Sets the image list for the grid, if any
            if (imageList != null)
                ImageList = imageList;
            // Proporties grid settings
            Padding = new Padding(0, 0, 0, 0);
            Margin = new Padding(0, 0, 0, 0);

            ToolTipMode = ToolTipModes.ToolTipsOnLabels | ToolTipModes.ToolTipsOnValues;
            ReadOnlyVisual = ReadOnlyVisuals.ForeColor;
            DefaultFeel = GetRegisteredFeel("list");

            // SelectedBackColor and the label ratio are set on this new draw manager, so they must
            // come after it is assigned. Assigning a manager later would discard them.
            DrawManager = new BTPropertyGridDrawManager();
            DrawManager.Grid.SelectedBackColor = Color.LightGray;

            CommentsVisibility = true;
            CommentsHeight = 107;
            PropertyVerticalMargin = 13;
            GridColor = Color.Gray;
            GridBackColor = Color.WhiteSmoke;

            LeftColumnWidth = 12;
            // The label column takes 35% of the row width, and the values get the rest.
            DrawManager.Grid.LabelColumnWidthRatio = 0.35;

            Font = new Font("Tahoma", 9.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Location = new Point(3, 3);

            this.ColumnsLock = true;
            this.CommentsLock = true;
            this.AutoScroll = false;

            ReadOnlyForeColor = Color.SteelBlue;

            // Modalità principale di navigazione 
            // tra i valori della griglia delle proprietà inferiori.
            TabKeyNavigationMode = TabKeyNavigationModes.CaptureInPlaceControl | TabKeyNavigationModes.BringNextInPlaceControl;

            ValueNotValidBehaviorMode = ValueNotValidBehaviorModes.Default;

            // The casts to VisualTipOfficeRenderer in OnValueValidation and ShowTooltip rely on
            // this renderer type. Because vtp is static, the settings made by the most recently
            // constructed grid apply to all of them.
            VisualTipOfficeRenderer r = new VisualTipOfficeRenderer();

            r.Preset = VisualTipOfficePreset.Smoke;
            r.BackgroundEffect = VisualTipOfficeBackgroundEffect.Glow;
            r.TextColor = Color.Red;

            vtp.Renderer = r;
            vtp.DisplayMode = VisualTipDisplayMode.Form;
            vtp.Opacity = .875d;

            Tag = "propertyGrid";
        }

        /// <summary>
        /// Trackbar scale factor
        /// </summary>
        public int TrackbarScale
        {
            get { return _trackbarScale; }
            set { _trackbarScale = value; }
        }

        // Rilevazione del cambiamento di una proprietà
        protected void OnPropertyChanged(PropertyChangedEventArgs e, object arg)
        {
            base.OnPropertyChanged(e);
            _trackbarScale = (int)arg;
            // Feels are compared by reference with the registered trackbar feel instance.
            if (e.PropertyEnum.Property.Feel == GetRegisteredFeel("trackbar"))
            {
                if (_trackbarScale != DefaultTrackbarScale)
                {
                    string value = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();
                    int newValue = BTUtil.RoundValue(value, _trackbarScale, PreviousValue);
                    e.PropertyEnum.Property.Value.SetValue(newValue);
                }
            }
        }

        // In questa funzione vado ad abilitare la trackbar all'aggiporno delgi elementi
        private void BTPropertyGrid_InPlaceCtrlVisible(object sender, InPlaceCtrlVisibleEventArgs e)
        {
            // Abilito la trackbar di manipolazione dei minuti
            if (e.InPlaceCtrl is PropInPlaceTrackbar)
            {
                ((PropInPlaceTrackbar)e.InPlaceCtrl).RealtimeChange = true;
            }
        }

        public static void SetWarningImage(Image img)
        {
            _warningImage = img;
        }
        
        /// <summary>
        /// Devices Reset
        /// </summary> 
        public void ResetDevices()
        {
            this.Clear();
            Id = 0;
        }

        /// <summary>
        /// Set the icons images in BTPropertyGrid
        /// </summary>
        public void SetImages(ImageList imageList)
        {
            ImageList = imageList;
        }

        
        /// <summary>
        /// On Property selected
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertySelected(PropertySelectedEventArgs e)
        {
            base.OnPropertySelected(e);

            if (e.PropertyEnum.Property != null)
            {
                if (e.PropertyEnum.Property.Value != null)
                {
                    PreviousValue = e.PropertyEnum.Property.Value.DisplayString.Trim();
                    
                    // Se siamo in un nodo con valori editabili, attivo editing in-place
                    if (!e.PropertyEnum.Property.Value.ReadOnly)
                        SelectAndFocusProperty(e.PropertyEnum, true);
                }
                
                // Se siamo in un nodo che non ha un tag valido esce
                if (e.PropertyEnum.Property.Tag == null)
                    return;

                BTPropertyTag propTag;
                PropertyStatusTags pstatus;
                string message = string.Empty;

                // Abbiamo sempre un oggetto BTPropertyTag tanto c'è il processo di validazione
                // a definirne il contenuto, anche se vuoto
                object tag = e.PropertyEnum.Property.Tag;
                // The Tag can take three forms. A BTPropertyTag supplies both status and message.
                // A string is parsed by enum name, so "KO" becomes PropertyStatusTags.KO and an
                // unknown name makes Enum.Parse throw. Anything else is cast directly and must be
                // a boxed PropertyStatusTags. Only the first form carries a message; the others
                // leave it empty.
                if (tag is BTPropertyTag)
                {
                    propTag = tag as BTPropertyTag;
                    pstatus = propTag.PrpStatus;
                    message = propTag.Message;
                }
                else if (tag is string)
                {
                    pstatus = (PropertyStatusTags)Enum.Parse(typeof(PropertyStatusTags), tag.ToString());
                }
                else
                {
                    pstatus = (PropertyStatusTags)tag;
                }

                // OK, SP and RO reset the comments to black, and KO turns them red. WA leaves the
                // comment colour unchanged and shows an orange-red tip instead. Any other status
                // does nothing.
                switch (pstatus)
                {
                    case PropertyStatusTags.OK:
                    case PropertyStatusTags.SP:
                    case PropertyStatusTags.RO:
                        this.CommentsForeColor = Color.Black;
                        break;

                    case PropertyStatusTags.KO:
                        this.CommentsForeColor = Color.Red;
                        break;

                    case PropertyStatusTags.WA:
						// The tip anchors to the current in-place control. When there is none,
						// ShowTooltip shows nothing.
						ShowTooltip(message, null, base.InPlaceControl, e.PropertyEnum, MessageLevel.Warning);
                        break;
                }
			}
        }
        
        /// <summary>
        /// All three overloads add the same image repet times to ImageListValues[imageListIndex].
        /// The subclass must allocate that array and slot beforehand. For example, repet 3 adds
        /// three entries at consecutive indexes, and repet 0 adds none. This overload loads from
        /// the "icons" folder under the application's startup path, and Image.FromFile throws if
        /// the file is missing.
        /// </summary>
        protected void FillValuesIcons(string imageFileName, int imageListIndex, int repet)
        {
            Image img = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "icons", imageFileName));
            for (int i = 0; i < repet; i++)
            {
                ImageListValues[imageListIndex].Images.Add(img);
            }
        }
        
        protected void FillValuesIcons(Icon img, int imageListIndex, int repet)
        {
            for (int i = 0; i < repet; i++)
            {
                ImageListValues[imageListIndex].Images.Add(img);
            }
        }

        /// <summary>
        /// Helper private routine that fills the ImageList list
        /// with the icon images ripetutions number specified.
        /// </summary>
        /// <param name="img"></param>
        /// <param name="imageListIndex"></param>
        /// <param name="repet">Number of times the image must be repeted in the ImageList</param>
        protected void FillValuesIcons(Image img, int imageListIndex, int repet)
        {
            for (int i = 0; i < repet; i++)
            {
                ImageListValues[imageListIndex].Images.Add(img);
            }
        }
        
        protected override void OnPropertyExpanded(PropertyExpandedEventArgs e)
        {
            base.OnPropertyExpanded(e);

            // Prima categoria la estende
            if (e.PropertyEnum.Property.Id == 0)
                ExpandProperty(e.PropertyEnum, true);
        }

        /// <summary>
        /// Disposes the value image lists after the base grid, skipping empty slots. The list
        /// assigned to ImageList is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (ImageListValues == null)
                return;
            foreach (ImageList imageList in ImageListValues)
            {
                if (imageList != null)
                    imageList.Dispose();
            }
        }

        #region Validazione valori

        /// <summary>
        /// Shows a tip only when the result has the Invalid, Unknown or Error bit such that the
        /// masked value differs from Valid. The behaviour mode must also be Default, and no tip may
        /// already be showing on any grid.
        /// </summary>
        protected override void OnValueValidation(ValueValidationEventArgs e)
        {
            if ((e.ValueValidationResult & (ValueValidationResults.Invalid | ValueValidationResults.Unknown | ValueValidationResults.Error)) != ValueValidationResults.Valid 
                && ValueNotValidBehaviorMode == ValueNotValidBehaviorModes.Default && vtp.IsTipDisplayed == false)
            {
                // The text colour is forced back to red because ShowTooltip may have left the
                // shared renderer black or orange-red. If no warning image is set, the shared tip
                // keeps whatever image it already had.
                Control c = this.InPlaceControl;
                // Get the control to display the visual tip at.
                if (c != null)
                {
                    ((VisualTipOfficeRenderer)vtp.Renderer).TextColor = Color.Red;
                    visualTip.Text = e.Message;
                    visualTip.FooterText = null;
                    if (_warningImage != null)
                        visualTip.Image = _warningImage;
                    visualTip.Font = new Font(visualTip.Font, FontStyle.Regular);
                    visualTip.Title = e.PropertyEnum.Property.DisplayName;
                    vtp.SetVisualTip(e.PropertyEnum, visualTip);

                    // Get the screen coordinates of the control, and show the tip.
                    Rectangle r = c.RectangleToScreen(this.InPlaceControl.ClientRectangle);
                    vtp.ShowTip(visualTip, r, c, VisualTipDisplayOptions.Bold | VisualTipDisplayOptions.Underline | VisualTipDisplayOptions.Attention);
                }
            }
        }
        #endregion

		#region useful stuff

		/// <summary>
		/// Chooses the tip text colour in ShowTooltip: red for Error, black for Info, orange-red
		/// for Warning.
		/// </summary>
		public enum MessageLevel
		{
			Error,
			Info,
			Warning
		}

		/// <summary>
		/// This is static and uses the same shared provider and tip as validation. It does nothing
		/// while any tip is displayed or when inPlaceControl is null. The title is cleared so that
		/// a property name left by OnValueValidation does not carry over, but the image is not
		/// reset.
		/// </summary>
		public static void ShowTooltip(string msg, string footerMsg, Control inPlaceControl, PropertyEnumerator pEnum, MessageLevel level)
		{
			if (!vtp.IsTipDisplayed)
			{
				// Get the control to display the visual tip at.
				if (inPlaceControl != null)
				{
					Color txtcolor = Color.Black;
					switch (level)
					{
						case MessageLevel.Error:
							txtcolor = Color.Red;
							break;
						case MessageLevel.Info:
							txtcolor = Color.Black;
							break;
						case MessageLevel.Warning:
							txtcolor = Color.OrangeRed;
							break;
					}
					((VisualTipOfficeRenderer)vtp.Renderer).TextColor = txtcolor;

					visualTip.Text = msg;
					visualTip.FooterText = footerMsg;
					visualTip.Font = new Font(visualTip.Font, FontStyle.Regular);
					visualTip.Title = null;
					vtp.SetVisualTip(pEnum, visualTip);

					// Get the screen coordinates of the control, and show the tip.
					Rectangle r = inPlaceControl.RectangleToScreen(inPlaceControl.ClientRectangle);
					// Unlike validation tips, these fade and are not bold.
					vtp.ShowTip(visualTip, r, inPlaceControl, VisualTipDisplayOptions.Attention | VisualTipDisplayOptions.Underline | VisualTipDisplayOptions.Fade);
				}
			}
		}

		#endregion

	}
}
