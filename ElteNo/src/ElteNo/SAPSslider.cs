/*
 * Draws a horizontal or vertical slider by hand on a user control. The slider sits between a
 * decrease button and an increase button, and can be followed by an editable value box and a unit
 * label. Two fields carry the value: trackerValue is what Value returns, and mouseDragTrackerValue
 * is where the thumb is drawn, which follows the pointer during a drag and is otherwise kept equal
 * to trackerValue. Mouse drags, the wheel, arrow and page keys, held buttons repeated by
 * stepTimer, and typed text all move the value inside Minimum..Maximum. They raise ValueChanged
 * with a ScrollEventArgs while moving and ValueCommit when a change settles, then invalidate.
 * Every paint runs DrawSlider, which repositions the child controls, recomputes the bar and thumb
 * rectangles from the current size and refreshes the value text, so hit-testing relies on the last
 * paint.
 */
#define TRACE

using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Windows.Forms ;
using System.Drawing.Design ;
using Lleap.Ui.Base.Bases.UserControls; 

namespace ElteNo
{
    /// <summary>
    /// Designer metadata: the toolbox shows the TrackBar icon, double-clicking the control in the
    /// designer picks the Scroll event, and the property grid selects BarInnerColor first.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TrackBar))]
    [DefaultEvent("Scroll")]
    [DefaultProperty("BarInnerColor")]
    public class SAPSslider : LleapBaseWinFormsUserControl
    {
        // pubblic enum to define predefined color schemas
        public enum ColorSchemas
        {
            /// <summary>
            /// Each member's numeric value is the row of aColorSchema that the ColorSchema setter
            /// copies, so PerlBlueGreen reads row 0 and PerlRoyalColors reads row 3; adding a
            /// member needs a matching row.
            /// </summary>
            PerlBlueGreen = 0,
            PerlRedCoral,
            PerlGold,
            PerlRoyalColors
        }

        // private members and default settings
        private int stepSpeed = 20;

        /// <summary>
        /// Length of the thumb in pixels along the bar's axis; it also shortens the thumb's travel,
        /// because the drawing and drag math subtract it from the track length.
        /// </summary>
        private int thumbSize = 10;

        /// <summary>
        /// Committed value returned by Value; Step and OnMouseUp write it directly without going
        /// through the Value setter.
        /// </summary>
        private int trackerValue = 50;

        // trackerValue is not updated until mouse is released

        private int mouseDragTrackerValue = 50;

        /// <summary>
        /// Upper bound, kept strictly above barMinimum by the Minimum and Maximum setters, so the
        /// divisions by (barMaximum - barMinimum) in DrawSlider and OnMouseMove never divide by
        /// zero.
        /// </summary>
        private int barMaximum = 100;

        /// <summary>
        /// Amount moved by arrow keys and by each button step; it is cast to int before being added
        /// or negated.
        /// </summary>
        private uint smallChange = 1;

        /// <summary>
        /// Amount moved by PageUp and PageDown, and also the grid that mouse dragging snaps to in
        /// OnMouseMove.
        /// </summary>
        private uint largeChange = 5;

        private bool drawFocusRectangle = true;

        /// <summary>
        /// Number of equal parts the range is cut into for the wheel: one notch moves (Maximum -
        /// Minimum) / partitions.
        /// </summary>
        private int mouseWheelBarPartitions = 10;

        private bool enableScrollWheel = true;

        private Color thumbOuterColor = Color.White;

        private Color thumbInnerColor = Color.Gainsboro;

        private Color thumbPenColor = Color.Black;

        private Color barOuterColor = Color.White;

        private Color barInnerColor = Color.DarkRed;

        private Color barPenColor = Color.Black;

        private Color elapsedOuterColor = Color.DarkGreen;

        private Color elapsedInnerColor = Color.Chartreuse;

        /// <summary>
        /// Four schemas of eight colors each. Within a row the columns are thumb outer, thumb
        /// inner, thumb pen, bar outer, bar inner, bar pen, elapsed outer and elapsed inner, in the
        /// same order the ColorSchema setter reads them.
        /// </summary>
        private Color[,] aColorSchema = new Color[,] {
                                        {
                                            Color.White,
                                            Color.Gainsboro,
                                            Color.Silver,
                                            
                                            Color.SkyBlue,
                                            Color.DarkSlateBlue,
                                            Color.Gainsboro,
                                            
                                            Color.DarkGreen,
                                            Color.Chartreuse
                                        },
                                        {
                                            Color.White,
                                            Color.Gainsboro,
                                            Color.Silver,
                                            
                                            Color.Red,
                                            Color.DarkRed,
                                            Color.Gainsboro,
                                            
                                            Color.Coral,
                                            Color.LightCoral
                                        },
                                        {
                                            Color.White,
                                            Color.Gainsboro,
                                            Color.Silver,
                                            
                                            Color.GreenYellow,
                                            Color.Yellow,
                                            Color.Gold,
                                            
                                            Color.Orange,
                                            Color.OrangeRed
                                        },
                                        {
                                            Color.White,
                                            Color.Gainsboro,
                                            Color.Silver,
                                            
                                            Color.Red,
                                            Color.Crimson,
                                            Color.Gainsboro,
                                            
                                            Color.DarkViolet,
                                            Color.Violet
                                        }
                                      };

        /// <summary>
        /// Pen color for the one-pixel inner edge traced by Create3DThumb, drawn before the thumb
        /// outline.
        /// </summary>
        private Color threeDColor = Color.LightGray;

        /// <summary>
        /// Recomputed on every paint from mouseDragTrackerValue. OnMouseMove and OnMouseUp hit-test
        /// against it, and ThumbRect exposes it, so until the first paint it is empty.
        /// </summary>
        private Rectangle thumbRect;

        /// <summary>
        /// Area the bar gradient fills and the bar pen outlines, derived from the client size in
        /// DrawSlider.
        /// </summary>
        private Rectangle barRect;

        /// <summary>
        /// Rectangle that defines one period of the bar gradient; with TileFlipXY the gradient is
        /// mirrored repeatedly across barRect.
        /// </summary>
        private Rectangle barHalfRect;

        private Rectangle thumbHalfRect;

        private Rectangle elapsedRect;

        /// <summary>
        /// Set while the decrease button is held, so stepTimer_Tick knows which direction to step;
        /// cleared by that button's MouseUp or MouseLeave.
        /// </summary>
        private bool decreasePressed = false;

        /// <summary>
        /// Increase-button counterpart of decreasePressed, read by stepTimer_Tick and Step.
        /// </summary>
        private bool increasePressed = false;

        private System.ComponentModel.ComponentResourceManager rm;

        /// <summary>
        /// True while the user is typing digits into valueText. DrawSlider then skips
        /// updateNumericDisplay so a repaint does not overwrite the text being edited.
        /// </summary>
        private bool editMode = false;

        /// <summary>
        /// Optional thumb outline; when null DrawSlider builds one with CreateStandardThumb on
        /// every paint.
        /// </summary>
        private GraphicsPath thumbCustomShape = null;

        /// <summary>
        /// Current axis. GetSliderStart, GetSliderEnd, the layout, the thumb math and the mouse
        /// mapping all branch on it.
        /// </summary>
        private Orientation barOrientation = Orientation.Horizontal;

        private int barMinimum = 0;

        /// <summary>
        /// When true, the thumb is drawn with alpha 175 but only while the control holds mouse
        /// capture, that is, during a drag.
        /// </summary>
        private bool drawSemitransparentThumb = false;

        /// <summary>
        /// Enables hover feedback: lightened colors while the pointer is over the control and a
        /// darker thumb pen while over the thumb or dragging.
        /// </summary>
        private bool mouseEffects = false;

        /// <summary>
        /// When true, GetSliderEnd reserves room after the track for valueText and unitLabel, and
        /// DrawSlider places them there.
        /// </summary>
        private bool numericDisplay = false;

        /// <summary>
        /// Natural width of unitLabel measured by the Unit setter with its minimum width removed;
        /// returned by GetRequiredUnitWidth.
        /// </summary>
        private int requiredUnitWidth = 0;

        private ColorSchemas colorSchema = ColorSchemas.PerlBlueGreen;

        /// <summary>
        /// Pixel gap used throughout the layout math between the buttons, the track and the text
        /// controls.
        /// </summary>
        private const int ctrlSpace = 3;

        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; with mouseEffects it selects the
        /// lightened palette in OnPaint.
        /// </summary>
        private bool mouseInRegion = false;

        /// <summary>
        /// Updated on every mouse move and mouse up by hit-testing against thumbRect; with
        /// mouseEffects it darkens the thumb pen.
        /// </summary>
        private bool mouseInThumbRegion = false;

        /// <summary>
        /// Signature of a callback that supplies the text shown in valueText instead of the plain
        /// number.
        /// </summary>
        public delegate string GetValueDelegate();
        /// <summary>
        /// When set, updateNumericDisplay shows this callback's text, and the Value setter repaints
        /// if the box text differs from it even when the number has not changed.
        /// </summary>
        public GetValueDelegate GetValueCallback = null;

        /// <summary>
        /// Signature of a callback that turns typed text into an integer value.
        /// </summary>
        public delegate int SetValueDelegate(string newText);
        /// <summary>
        /// When set, ValidateText passes the typed text here and assigns the result to Value. Any
        /// exception, including an out-of-range result rejected by the Value setter, leaves the
        /// value unchanged.
        /// </summary>
        public SetValueDelegate SetValueCallback = null;

        #region Properties

        /// <summary>
        /// Auto-repeat rate for held buttons; Step sets the timer interval to 1000 / StepSpeed
        /// milliseconds, so 20 gives 50 ms.
        /// </summary>
        [Description("Set Slider speed, steps/second")]
        [Category("ColorSlider")]
        [DefaultValue(20)]
        public int StepSpeed
        {
            get
            {
                return stepSpeed;
            }
            set
            {
                // Accepts 1 to 999; every other value throws ArgumentOutOfRangeException, and the
                // message is picked by whether the value exceeds 1000.
                if (value < 1000 && value > 0)
                {
                    stepSpeed = value;
                    this.Invalidate();
                }
                else
                {
                    if (value > 1000)
                    {
                        throw new ArgumentOutOfRangeException("Step size can not be set higher then 1000");
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Step size can not be set lower then 0");
                    }
                }
            }
        }
        
        [Description("Set Slider thumb size")]
        [Category("ColorSlider")]
        [DefaultValue(10)]
        public int ThumbSize
        {
            get
            {
                return thumbSize;
            }
            set
            {
                // The size must be positive and smaller than the client width for a horizontal bar
                // or the client height for a vertical one, measured at the moment it is set.
                if (value > 0 && value < (barOrientation == Orientation.Horizontal ? this.ClientRectangle.Width : this.ClientRectangle.Height))
                {
                    thumbSize = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("TrackSize has to be greather than zero and lower than half of Slider width");
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Setting a shape also resets ThumbSize to the shape's bounding width (horizontal) or
        /// height (vertical) plus one, so the thumb's travel matches the shape.
        /// </summary>
        [Description("Set Slider's thumb's custom shape")]
        [Category("ColorSlider")]
        [Browsable(false)]
        [DefaultValue(typeof(GraphicsPath), "null")]
        public GraphicsPath ThumbCustomShape
        {
            get
            {
                return thumbCustomShape;
            }
            set
            {
                thumbCustomShape = value;
                // Example: a horizontal shape whose bounds are 9.6 pixels wide gives (int)9.6 + 1
                // = 10.
                thumbSize = (int)(barOrientation == Orientation.Horizontal ? value.GetBounds().Width : value.GetBounds().Height) + 1;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Changing the axis swaps Width and Height, so a 200x30 horizontal slider becomes 30x200
        /// vertical. A custom thumb's size is then re-read along the new axis.
        /// </summary>
        [Description("Set Slider orientation")]
        [Category("ColorSlider")]
        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation
        {
            get
            {
                return barOrientation;
            }
            set
            {
                if (barOrientation != value)
                {
                    barOrientation = value;

                    int tmpSize = this.Width;
                    this.Width = this.Height;
                    this.Height = tmpSize;

                    if (thumbCustomShape != null)
                    {
                        thumbSize = (int)(barOrientation == Orientation.Horizontal ? thumbCustomShape.GetBounds().Width : thumbCustomShape.GetBounds().Height) + 1;
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The setter rejects anything outside Minimum..Maximum with ArgumentOutOfRangeException
        /// and raises no events itself; callers raise ValueChanged and ValueCommit as needed.
        /// </summary>
        [Description("Set Slider value")]
        [Category("ColorSlider")]
        [DefaultValue(50)]
        public int Value
        {
            get
            {
                return trackerValue;
            }
            set
            {
                if (value >= barMinimum && value <= barMaximum)
                {
                    if (trackerValue != value)
                    {
                        trackerValue = value;
                        // During a drag OnMouseMove owns mouseDragTrackerValue, so it is synced
                        // here only when the mouse is not captured.
                        if (!Capture)
                        {
                            mouseDragTrackerValue = trackerValue;
                        }
                        this.Invalidate();
                    }
                    else if (numericDisplay && GetValueCallback != null && valueText.Text != GetValueCallback())
                    {
                        this.Invalidate();
                    }
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value is outside appropriate range (min, max)");
                }
            }
        }

        /// <summary>
        /// Must stay below Maximum. Raising it past the current value pulls the value up to the new
        /// minimum and raises ValueCommit.
        /// </summary>
        [Description("Set Slider minimal point")]
        [Category("ColorSlider")]
        [DefaultValue(0)]
        public int Minimum
        {
            get
            {
                return barMinimum;
            }
            set
            {
                if (value < barMaximum)
                {
                    barMinimum = value;
                    if (trackerValue < barMinimum)
                    {
                        trackerValue = barMinimum;
                        // While dragging, the drawn position is moved only if it has also fallen
                        // below the new minimum.
                        if (!Capture || mouseDragTrackerValue < barMinimum)
                        {
                            mouseDragTrackerValue = trackerValue;
                        }
                        if (ValueCommit != null)
                        {
                            ValueCommit(this, new EventArgs());
                        }
                    }
                    this.Invalidate();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Minimal value is greather than maximal one");
                }
            }
        }

        /// <summary>
        /// Must stay above Minimum. Lowering it below the current value pulls the value down to the
        /// new maximum and raises ValueCommit.
        /// </summary>
        [Description("Set Slider maximal point")]
        [Category("ColorSlider")]
        [DefaultValue(100)]
        public int Maximum
        {
            get
            {
                return barMaximum;
            }
            set
            {
                if (value > barMinimum)
                {
                    barMaximum = value;
                    if (trackerValue > barMaximum)
                    {
                        trackerValue = barMaximum;
                        // While dragging, the drawn position is moved only if it is also above the
                        // new maximum.
                        if (!Capture || mouseDragTrackerValue > barMaximum)
                        {
                            mouseDragTrackerValue = trackerValue;
                        }
                        if (ValueCommit != null)
                        {
                            ValueCommit(this, new EventArgs());
                        }
                    }
                    this.Invalidate();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Maximal value is lower than minimal one");
                }
            }
        }

        /// <summary>
        /// Stored with no range check; keyboard arrows and button steps use it.
        /// </summary>
        [Description("Set trackbar's small change")]
        [Category("ColorSlider")]
        [DefaultValue(1)]
        public uint SmallChange
        {
            get
            {
                return smallChange;
            }
            set
            {
                smallChange = value;
            }
        }

        /// <summary>
        /// Stored with no range check; it is both the page step and the snapping grid for drags.
        /// </summary>
        [Description("Set trackbar's large change")]
        [Category("ColorSlider")]
        [DefaultValue(5)]
        public uint LargeChange
        {
            get
            {
                return largeChange;
            }
            set
            {
                largeChange = value;
            }
        }

        [Description("Set whether to draw focus rectangle")]
        [Category("ColorSlider")]
        [DefaultValue(true)]
        public bool DrawFocusRectangle
        {
            get
            {
                return drawFocusRectangle;
            }
            set
            {
                drawFocusRectangle = value;
                this.Invalidate();
            }
        }

        [Description("Set whether to draw semitransparent thumb")]
        [Category("ColorSlider")]
        [DefaultValue(false)]
        public bool DrawSemitransparentThumb
        {
            get
            {
                return drawSemitransparentThumb;
            }
            set
            {
                drawSemitransparentThumb = value;
                this.Invalidate();
            }
        }

        [Description("Set whether mouse entry and exit actions have impact on how control look")]
        [Category("ColorSlider")]
        [DefaultValue(false)]
        public bool MouseEffects
        {
            get
            {
                return mouseEffects;
            }
            set
            {
                mouseEffects = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Example: range 0..100 with 10 partitions moves 10 per wheel notch.
        /// </summary>
        [Description("Set to how many parts is bar divided when using mouse wheel")]
        [Category("ColorSlider")]
        [DefaultValue(10)]
        public int MouseWheelBarPartitions
        {
            get
            {
                return mouseWheelBarPartitions;
            }
            set
            {
                if (value > 0)
                {
                    mouseWheelBarPartitions = value;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("MouseWheelBarPartitions has to be greather than zero");
                }
            }
        }

        /// <summary>
        /// Raised when a change settles: mouse up, button release or leave, key handling,
        /// SetProperValue, accepted typed text, and clamping by Minimum or Maximum.
        /// </summary>
        [Description("Event fires when the Value property changes")]
        [Category("Action")]
        public event EventHandler ValueCommit;

        /// <summary>
        /// Raised while the value moves, with a ScrollEventType telling what kind of move it was;
        /// Step and the key handler also raise First or Last at the ends.
        /// </summary>
        [Description("Event fires when the Slider position is changed")]
        [Category("Behavior")]
        public event ScrollEventHandler ValueChanged;

        [Description("Enable scroll wheel capture")]
        [Category("ColorSlider")]
        [DefaultValue(true)]
        public bool EnableScrollWheel
        {
            get
            {
                return enableScrollWheel;
            }
            set
            {
                enableScrollWheel = value;
            }
        }

        [Description("Set Slider thumb outer color")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(Color), "White")]
        public Color ThumbOuterColor
        {
            get
            {
                return thumbOuterColor;
            }
            set
            {
                thumbOuterColor = value;
                this.Invalidate();
            }
        }

        [Description("Set Slider thumb inner color")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(Color), "Gainsboro")]
        public Color ThumbInnerColor
        {
            get
            {
                return thumbInnerColor;
            }
            set
            {
                thumbInnerColor = value;
                this.Invalidate();
            }
        }

        [Description("Set Slider thumb pen color")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(Color), "Black")]
        public Color ThumbPenColor
        {
            get
            {
                return thumbPenColor;
            }
            set
            {
                thumbPenColor = value;
                this.Invalidate();
            }
        }

        [Description("Set Slider bar outer color")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(Color), "White")]
        public Color BarOuterColor
        {
            get
            {
                return barOuterColor;
            }
            set
            {
                barOuterColor = value;
                this.Invalidate();
            }
        }

        [Description("Set Slider bar inner color")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(Color), "DarkRed")]
        public Color BarInnerColor
        {
            get
            {
                return barInnerColor;
            }
            set
            {
                barInnerColor = value;
                this.Invalidate();
            }
        }

        [Description("Set Slider bar pen color")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(Color), "Gainsboro")]
        public Color BarPenColor
        {
            get
            {
                return barPenColor;
            }
            set
            {
                barPenColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// One assignment sets the flag and shows or hides both the text box and the unit label;
        /// the layout follows on the next paint.
        /// </summary>
        [Description("Display numeric value")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(bool), "false")]
        public bool NumericDisplay
        {
            get { return numericDisplay; }
            // Does not invalidate, so the layout changes when something else triggers a repaint.
            set { unitLabel.Visible = valueText.Visible = numericDisplay = value; }
        }

        [Description("Numeric value unit")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(string), "")]
        public string Unit
        {
            // Write-only. It sets the label text, then briefly drops the label's minimum width so
            // the auto-sized label reports its natural width, records it, and restores the
            // previous minimum.
            set 
            { 
                unitLabel.Text = value;
                int originalMinimumWidth = unitLabel.MinimumSize.Width;
                unitLabel.MinimumSize = new Size(0, unitLabel.MinimumSize.Height);
                requiredUnitWidth = unitLabel.Width;
                unitLabel.MinimumSize = new Size(originalMinimumWidth, unitLabel.MinimumSize.Height);
            }
        }

        /// <summary>
        /// Returns the width recorded by the last Unit assignment, or 0 if Unit was never set.
        /// </summary>
        public int GetRequiredUnitWidth()
        {
            return requiredUnitWidth;
        }

        /// <summary>
        /// Raises the unit label's minimum width, for example to a common width chosen by a caller;
        /// the height minimum is kept.
        /// </summary>
        public void ForceUnitWidth(int width)
        {
            unitLabel.MinimumSize = new Size(width, unitLabel.MinimumSize.Height);
        }

        /// <summary>
        /// Applying a schema copies one row of eight colors from aColorSchema into the color
        /// fields; setting a color property afterwards overrides that single field.
        /// </summary>
        [Description("Set Slider color schema. Has no effect when slider colors are changed manually after schema was applied.")]
        [Category("ColorSlider")]
        [DefaultValue(typeof(ColorSchemas), "PerlBlueGreen")]
        public ColorSchemas ColorSchema
        {
            get
            {
                return colorSchema;
            }
            set
            {
                colorSchema = value;
                byte schemaIndex = (byte)value; //should be already constrained to byte, don't use & 3 because setter is setting only the listed values in enum

                thumbOuterColor = aColorSchema[schemaIndex, 0];
                thumbInnerColor = aColorSchema[schemaIndex, 1];
                thumbPenColor = aColorSchema[schemaIndex, 2];

                barOuterColor = aColorSchema[schemaIndex, 3];
                barInnerColor = aColorSchema[schemaIndex, 4];
                barPenColor = aColorSchema[schemaIndex, 5];

                elapsedOuterColor = aColorSchema[schemaIndex, 6];
                elapsedInnerColor = aColorSchema[schemaIndex, 7];

                this.Invalidate();
            }
        }

        /// <summary>
        /// Thumb rectangle from the most recent paint, in client coordinates.
        /// </summary>
        [Browsable(false)]
        public Rectangle ThumbRect
        {
            get { return this.thumbRect; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because Minimum, Maximum and Value, and the unit
        /// label default, touch child controls and trackerValue. Minimum is applied before Maximum,
        /// while the maximum is still the default 100, so min must be below 100 and max must be
        /// above min.
        /// </summary>
        public SAPSslider(int min, int max, int value)
            : base()
        {
            this.InitializeComponent();

            // The control paints itself, double-buffered, and repaints on resize, so every size
            // change reruns the layout in DrawSlider.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.Selectable | System.Windows.Forms.ControlStyles.UserMouse | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = System.Drawing.Color.Transparent;

            // The unit label starts as the current culture's percent symbol.
            this.unitLabel.Text = System.Globalization.NumberFormatInfo.CurrentInfo.PercentSymbol;
            this.Minimum = min;
            this.Maximum = max;
            this.Value = value;

            this.rm = new System.ComponentModel.ComponentResourceManager(typeof(SAPSslider));
            this.GenericEventRegister(this.increaseButton, this.decreaseButton);
        }
        /// <summary>
        /// Defaults to a 0..100 range at 50, which matches the field initializers.
        /// </summary>
        public SAPSslider()
            : this(0, 100, 50)
        {

        }
        #endregion

        #region Overriden methods
        /// <summary>
        /// Picks the palette before drawing: desaturated grays when disabled, lightened colors when
        /// mouseEffects is on and the pointer is inside, otherwise the configured colors. The array
        /// indexes follow DrawSlider's parameter order.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e); // Call the OnPaint method of the base class.

            if (!this.Enabled)
            {
                Color[] deColors = DesaturateColors(thumbOuterColor, thumbInnerColor, thumbPenColor, barOuterColor, barInnerColor, barPenColor, elapsedOuterColor, elapsedInnerColor);
                this.DrawSlider(e, deColors[0], deColors[1], deColors[2], deColors[3], deColors[4], deColors[5], deColors[6], deColors[7]);
                return;
            }
            else
            {
                if (this.mouseEffects && this.mouseInRegion)
                {
                    Color[] lightColors = LightenColors(thumbOuterColor, thumbInnerColor, thumbPenColor, barOuterColor, barInnerColor, barPenColor, elapsedOuterColor, elapsedInnerColor);
                    this.DrawSlider(e, lightColors[0], lightColors[1], lightColors[2], lightColors[3], lightColors[4], lightColors[5], lightColors[6], lightColors[7]);
                }
                else
                {
                    this.DrawSlider(e, thumbOuterColor, thumbInnerColor, thumbPenColor, barOuterColor, barInnerColor, barPenColor, elapsedOuterColor, elapsedInnerColor);
                }
            }
        }

        /// <summary>
        /// Lays out the child controls, computes the thumb and bar rectangles, paints the bar
        /// gradient and outline, then the thumb fill, inner edge and outline, and finally refreshes
        /// the value text unless the user is editing it. Any exception is caught and written to the
        /// console so painting does not throw.
        /// </summary>
        private void DrawSlider(PaintEventArgs e, Color thumbOuterColorPaint, Color thumbInnerColorPaint, Color thumbPenColorPaint, Color barOuterColorPaint, Color barInnerColorPaint, Color barPenColorPaint, Color elapsedOuterColorPaint, Color elapsedInnerColorPaint)
        {
            try
            {
                #region Update appearance
                // Horizontal: the decrease button is a square docked left (its Dock comes from
                // InitializeComponent). The increase button either docks right, or with numeric
                // display sits just past the track, followed by the value box and the unit label.
                if (this.barOrientation == Orientation.Horizontal)
                {
                    this.decreaseButton.Size = new Size(this.ClientRectangle.Height, this.ClientRectangle.Height);

                    if (this.numericDisplay)
                    {
                        this.increaseButton.Dock = DockStyle.None;
                        // X positions count from the track end: the increase button starts 6 px
                        // after it, the value box follows the button after 3 more px, and the
                        // label follows the box after another 3 px.
                        this.increaseButton.SetBounds(GetSliderEnd() + SAPSslider.ctrlSpace * 2, 0, this.ClientRectangle.Height, this.ClientRectangle.Height);
                        this.unitLabel.SetBounds(GetSliderEnd() + this.increaseButton.Width + this.valueText.Width +  SAPSslider.ctrlSpace * 4, SAPSslider.ctrlSpace, this.unitLabel.Width, this.ClientRectangle.Height - SAPSslider.ctrlSpace * 2);
                        this.valueText.SetBounds(GetSliderEnd() + this.increaseButton.Width + SAPSslider.ctrlSpace*3, (ClientRectangle.Height - valueText.Height) / 2, valueText.Width, valueText.Height);
                        this.valueText.TextAlign = HorizontalAlignment.Right;
                    }
                    else
                    {
                        this.increaseButton.Dock = DockStyle.Right;
                        this.increaseButton.Size = new Size(this.ClientRectangle.Height, this.ClientRectangle.Height);
                    }
                }
                else
                {
                    // Vertical: the increase button is a square docked at the top, and the
                    // decrease button docks at the bottom or, with numeric display, sits just
                    // below the track above the text controls.
                    this.increaseButton.Dock = DockStyle.Top;
                    this.increaseButton.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Width);

                    if (this.numericDisplay)
                    {
                        this.decreaseButton.Dock = DockStyle.None;
                        this.decreaseButton.SetBounds(0, GetSliderEnd() + SAPSslider.ctrlSpace * 2, this.ClientRectangle.Width, this.ClientRectangle.Width);
                         this.unitLabel.SetBounds((this.ClientRectangle.Width - this.unitLabel.Width) / 2, GetSliderEnd() + this.decreaseButton.Height + this.valueText.Height + SAPSslider.ctrlSpace * 3, this.ClientRectangle.Width, this.unitLabel.Height);
                        this.valueText.SetBounds((this.ClientRectangle.Width - this.valueText.Width) / 2, GetSliderEnd() + this.decreaseButton.Height + SAPSslider.ctrlSpace * 2, this.ClientRectangle.Width, this.valueText.Height);
                        this.valueText.TextAlign = HorizontalAlignment.Center;
                    }
                    else
                    {
                        this.decreaseButton.Dock = DockStyle.Bottom;
                        this.decreaseButton.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Width);
                    }
                }
                #endregion

                #region Calculate shapes
                int mouseTrackerValue;
                if (this.barOrientation == Orientation.Horizontal)
                {
                    // The thumb travels the track length minus its own size, offset in proportion
                    // to the value. Example: 200x30 horizontal, no numeric display, thumb 10:
                    // start 33, end 168, travel 125; value 50 of 0..100 gives 50*125/100 = 62
                    // (integer division), so x = 95.
                    mouseTrackerValue = (((mouseDragTrackerValue - barMinimum) * (GetSliderEnd() - GetSliderStart() - this.thumbSize)) / (barMaximum - barMinimum)) + GetSliderStart();
                    this.thumbRect = new Rectangle(mouseTrackerValue, 1, this.thumbSize - 1, this.ClientRectangle.Height - SAPSslider.ctrlSpace);
                }
                else
                {
                    // Vertical bars measure from Maximum, so the maximum value sits at the top of
                    // the track and the minimum at the bottom.
                    mouseTrackerValue = (((barMaximum - mouseDragTrackerValue) * (GetSliderEnd() - GetSliderStart() - this.thumbSize)) / (barMaximum - barMinimum)) + GetSliderStart();
                    this.thumbRect = new Rectangle(1, mouseTrackerValue, this.ClientRectangle.Width - SAPSslider.ctrlSpace, this.thumbSize - 1);
                }

                this.barRect = this.ClientRectangle;
                this.thumbHalfRect = this.thumbRect;

                LinearGradientMode thumbBarLGM, barLGM;
                if (this.barOrientation == Orientation.Horizontal)
                {
                    if (numericDisplay)
                    {
                        // With numeric display the bar spans exactly the track, with a height of a
                        // third of the control centered vertically.
                        this.barRect = new Rectangle(
                            this.barRect.X + GetSliderStart(),
                            this.barRect.Y + this.barRect.Height / 3,
                            GetSliderEnd() - GetSliderStart(),
                            (this.barRect.Height / 3));

                        // A zero-width track still gets a 2-pixel bar.
                        if (this.barRect.Width == 0)
                            this.barRect.Width = 2;
                    }
                    else
                    {
                        // Without numeric display the client rectangle is shrunk by the track
                        // start on both sides and by a third of the height top and bottom, then
                        // trimmed by 3. Example: 200x30 gives x 33, y 10, width 131, height 10.
                        this.barRect.Inflate(-GetSliderStart(), -(this.barRect.Height / 3));
                        this.barRect.Width -= 3;
                    }

                    this.barHalfRect = this.barRect;
                    // Half the bar height minus 4, but at least 1; a 10-pixel bar gives a 1-pixel
                    // gradient period that TileFlipXY repeats.
                    this.barHalfRect.Height = (this.barHalfRect.Height / 2) - 4;
                    if (this.barHalfRect.Height < 1)
                        this.barHalfRect.Height = 1;

                    barLGM = LinearGradientMode.Horizontal;
                    thumbBarLGM = LinearGradientMode.Vertical;

                    // Halving thumbHalfRect is not used by the fills below, which size the thumb
                    // brush from thumbRect.
                    this.thumbHalfRect.Height = this.thumbHalfRect.Height / 2;

                    this.elapsedRect = this.barRect;
                    this.elapsedRect.Width = this.thumbRect.Left + this.thumbSize / 2;
                }
                else
                {
                    if (numericDisplay)
                    {
                        this.barRect = new Rectangle(
                            this.barRect.X + this.barRect.Width / 3,
                            this.barRect.Y + GetSliderStart(),
                            (this.barRect.Width / 3),
                            GetSliderEnd() - GetSliderStart());
                    }
                    else
                    {
                        // Same shrinking as the horizontal branch, with the axes swapped: a third
                        // of the width on each side and the track start along the length.
                        this.barRect.Inflate(-(this.barRect.Width / 3), -GetSliderStart());
                        this.barRect.Height -= 3;
                    }


                    this.barHalfRect = this.barRect;
                    this.barHalfRect.Width /= 2;

                    barLGM = LinearGradientMode.Vertical;
                    thumbBarLGM = LinearGradientMode.Horizontal;

                    this.thumbHalfRect.Width = this.thumbHalfRect.Width / 2;

                    this.elapsedRect = this.barRect;
                    this.elapsedRect.Height = this.thumbRect.Top + this.thumbSize / 2;

                    //this solves vertical gradient problem
                    Color tmpColor = barOuterColorPaint;
                    barOuterColorPaint = barInnerColorPaint;
                    barInnerColorPaint = tmpColor;

                }

                GraphicsPath thumb;
                // A custom shape is moved so its bounding box's top-left corner lands on
                // thumbRect's top-left. Transform changes the stored path itself, so the object
                // given to ThumbCustomShape is moved on every paint.
                if (this.thumbCustomShape == null)
                {
                    thumb = CreateStandardThumb(this.thumbRect);
                }
                else
                {
                    thumb = this.thumbCustomShape;
                    Matrix translateMatrix = new Matrix();
                    translateMatrix.Translate(this.thumbRect.Left - thumb.GetBounds().Left, this.thumbRect.Top - thumb.GetBounds().Top);
                    thumb.Transform(translateMatrix);
                }
                #endregion

                #region Paint Bar

                // The brush uses barHalfRect as one gradient period while barRect is filled, so
                // the gradient repeats mirrored across the bar.
                using (LinearGradientBrush barBrush = new LinearGradientBrush(this.barHalfRect, barOuterColorPaint, barInnerColorPaint, barLGM))
                {
                    barBrush.WrapMode = WrapMode.TileFlipXY;
                    e.Graphics.FillRectangle(barBrush, this.barRect);
                    using (Pen barPen = new Pen(barPenColorPaint, 1f))
                    {
                        e.Graphics.DrawRectangle(barPen, this.barRect);
                    }
                }
                #endregion

                #region Paint Thumb

                Color outerColor, innerColor;

                outerColor = thumbOuterColorPaint;
                innerColor = thumbInnerColorPaint;

                // Alpha 175 of 255 applies only while capture is held, so the thumb is see-through
                // only during a drag.
                if (Capture && drawSemitransparentThumb)
                {
                    outerColor = Color.FromArgb(175, thumbOuterColorPaint);
                    innerColor = Color.FromArgb(175, thumbInnerColorPaint);
                }
                using (LinearGradientBrush thumbBrush = new LinearGradientBrush(this.thumbRect, outerColor, innerColor, thumbBarLGM))
                {
                    thumbBrush.WrapMode = WrapMode.TileFlipXY;
                    e.Graphics.FillPath(thumbBrush, thumb);

                    Color pen = thumbPenColorPaint;
                    // ControlPaint.Dark shades the outline while dragging, or while hovering the
                    // thumb, when mouseEffects is on.
                    if (this.mouseEffects && (Capture || this.mouseInThumbRegion))
                        pen = ControlPaint.Dark(pen);

                    // The 3D edge is drawn first so the thumb outline, drawn after it, stays on
                    // top.
                    GraphicsPath path = Create3DThumb(thumb);
                    using (Pen thumb3DPen = new Pen(threeDColor, 1f))
                    {
                        e.Graphics.DrawPath(thumb3DPen, path);
                    }
                    using (Pen thumbPen = new Pen(pen, 1f))
                    {
                        e.Graphics.DrawPath(thumbPen, thumb);
                    }
                }
                #endregion

                // Skipping the refresh while editMode is true keeps repaints from replacing text
                // the user is typing.
                if (!this.editMode)
                {
                    updateNumericDisplay();
                }

            }
            catch
            {
                // Swallowing the exception keeps a layout or drawing failure from reaching the
                // paint loop; only the control's Name is reported.
                Console.WriteLine("DrawBackGround Error in " + this.Name);
            }
        }

        /// <summary>
        /// A repaint switches between the normal and the desaturated palette.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// Only matters when mouseEffects is on, where it selects the lightened palette.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.mouseInRegion = true;
            Invalidate();
        }

        /// <summary>
        /// Leaving the control ends a drag: the drawn position is synced to trackerValue and
        /// capture is released. No ValueCommit is raised here, and both hover flags are cleared.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (Capture)
            {
                mouseDragTrackerValue = trackerValue;
            }
            Capture = false;
            this.mouseInRegion = false;
            this.mouseInThumbRegion = false;
            this.Invalidate();
        }

        /// <summary>
        /// A press strictly inside the track strip between GetSliderStart and GetSliderEnd takes
        /// capture and clears editMode. It then calls OnMouseMove at once so the thumb jumps to the
        /// press point. Presses elsewhere release capture.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left
                    && this.Orientation == Orientation.Horizontal
                    && IsPointInRect(e.Location, new Rectangle(GetSliderStart(), 0, GetSliderEnd() - GetSliderStart(), this.ClientRectangle.Height)))
                    || (this.Orientation == Orientation.Vertical
                    && IsPointInRect(e.Location, new Rectangle(0, GetSliderStart(), this.ClientRectangle.Width, GetSliderEnd() - GetSliderStart()))))
                {
                    this.editMode = false;
                    Capture = true;
                    OnMouseMove(e);
                }
                else
                {
                    Capture = false;
                }
        }

        /// <summary>
        /// Always refreshes the thumb hover flag. During a captured left-button drag it converts
        /// the pointer coordinate into a value snapped to LargeChange, inverted for vertical bars,
        /// clamped to the range, applied through Value, and reported through ValueChanged.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            this.mouseInThumbRegion = IsPointInRect(e.Location, this.thumbRect);

            // e.Clicks of 0 or 1 lets plain moves and the first press through, and leaves out
            // double-click events.
            if (this.Capture && e.Button == MouseButtons.Left && (e.Clicks == 0 || e.Clicks == 1))
            {
                Point tmppt = e.Location;
                int coord = (this.barOrientation == Orientation.Horizontal ? tmppt.X : tmppt.Y);
                int sliderStart = thumbSize >> 1; // thumbSize / 2
                // The pointer is measured from half a thumb past the track start, so the thumb's
                // center follows the pointer.
                int mouseCoord = (coord - (sliderStart + GetSliderStart()));
                float valuesPerPixel = (float)(barMaximum - barMinimum) / (GetSliderEnd() - GetSliderStart() - 2 * sliderStart);
                // Example: 200x30 horizontal, thumb 10, range 0..100, LargeChange 5, pointer x
                // 100: mouseCoord 100-38 = 62, values per pixel 100/125 = 0.8, 62*0.8 = 49.6, /5 =
                // 9.92, rounded to 10, times 5 = 50.
                float valueWithStep = (mouseCoord * valuesPerPixel + barMinimum) / largeChange;
                // Snapping uses multiples of LargeChange counted from zero, not from Minimum;
                // Math.Round sends exact halves to the even neighbor.
                mouseDragTrackerValue = (int)(Math.Round(valueWithStep) * largeChange);
                if (this.Orientation == System.Windows.Forms.Orientation.Vertical)
                {
                    // Mirrors the value within the range because vertical coordinates grow
                    // downward while values grow upward.
                    mouseDragTrackerValue = barMaximum - (mouseDragTrackerValue - barMinimum);
                }
                if (mouseDragTrackerValue <= barMinimum)
                {
                    mouseDragTrackerValue = barMinimum;
                }
                else if (mouseDragTrackerValue >= barMaximum)
                {
                    mouseDragTrackerValue = barMaximum;
                }
                // ValueChanged fires only when the snapped value differs from the current one, so
                // small moves within one grid step raise nothing.
                if (mouseDragTrackerValue > this.Value)
                {
                    this.Value = mouseDragTrackerValue;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, mouseDragTrackerValue));
                    }
                }
                else if (mouseDragTrackerValue < this.Value)
                {
                    this.Value = mouseDragTrackerValue;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, mouseDragTrackerValue));
                    }
                }
            }
            // Repaints on every move so hover effects and the dragged thumb stay current.
            this.Invalidate();
        }

        /// <summary>
        /// Ends a drag by committing the drawn position to trackerValue, then re-checks hover over
        /// the thumb. It raises ValueCommit on every mouse up it receives, whether or not anything
        /// moved.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (Capture)
            {
                trackerValue = mouseDragTrackerValue;
            }
            Capture = false;
            this.mouseInThumbRegion = IsPointInRect(e.Location, this.thumbRect);

            if (ValueCommit != null)
            {
                ValueCommit(this, new EventArgs());
            }
            this.Invalidate();
        }

        /// <summary>
        /// Each 120-unit wheel delta counts as one notch, and integer division drops smaller
        /// deltas. Example: range 0..100, 10 partitions, delta -240 gives -2*100/10 = -20.
        /// SetProperValue clamps and raises ValueCommit, then ValueChanged reports the new value.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (enableScrollWheel)
            {
                int val = ((e.Delta / 120) * (barMaximum - barMinimum)) / mouseWheelBarPartitions;
                SetProperValue(this.Value + val);
                if (ValueChanged != null)
                {
                    ValueChanged(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, Value));
                }
            }
        }

        /// <summary>
        /// Repaints on focus gain and loss so focus-dependent drawing stays current.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            this.Invalidate();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Arrow, Home, End and Page keys are routed to OnKeyDown here so that
            // SAPSslider_KeyDown receives them. Tab, Shift combinations, all other keys and any
            // key pressed while the text box has focus keep normal dialog handling.
            if(this.valueText.Focused || keyData == Keys.Tab || (Control.ModifierKeys == Keys.Shift) || !IsSliderKey(keyData))
            {
                return base.ProcessDialogKey(keyData);
            }

            // Arrives in SAPSslider_KeyDown through the KeyDown event that OnKeyDown raises;
            // returning true stops the key from also moving focus.
            OnKeyDown(new KeyEventArgs(keyData));
            return true;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Builds the default thumb outline inside rect: a plain rectangle for horizontal bars, or
        /// for vertical bars a five-point arrow whose tip is at the middle of the right edge and
        /// whose shoulders sit at 70% of the width (integer math, so width 27 gives 18).
        /// </summary>
        public GraphicsPath CreateStandardThumb(Rectangle rect)
        {
            GraphicsPath thumb = new GraphicsPath();
            if (this.Orientation == Orientation.Horizontal)
            {
                thumb.AddPolygon(new Point[] {
                                                new Point(rect.Left,rect.Bottom),
                                                new Point(rect.Right,rect.Bottom),
                                                new Point(rect.Right,rect.Top),
                                                new Point(rect.Left,rect.Top)
                                            });
            }
            else
            {
                thumb.AddPolygon(new Point[] {
                                                new Point(rect.Left,rect.Bottom),
                                                new Point((rect.Left+rect.Width*7/10),rect.Bottom),
                                                new Point(rect.Right,rect.Top+rect.Height/2),
                                                new Point((rect.Left+rect.Width*7/10),rect.Top),
                                                new Point(rect.Left,rect.Top)
                                            });
            }

            return thumb;
        }

        /// <summary>
        /// Takes the first four points of the path and offsets each by one pixel toward the inside,
        /// joining them as an open polyline that traces an inner edge. The path needs at least four
        /// points; for the standard rectangle they are bottom-left, bottom-right, top-right and
        /// top-left.
        /// </summary>
        public static GraphicsPath Create3DThumb(GraphicsPath thumbPath)
        {
            GraphicsPath path = new GraphicsPath();
            PathData pd = thumbPath.PathData;

            path.AddLines(new Point[]{
                new Point((int) pd.Points[0].X+1, (int) pd.Points[0].Y-1), 
                new Point((int) pd.Points[1].X-1, (int) pd.Points[1].Y-1), 
                new Point((int) pd.Points[2].X-1, (int) pd.Points[2].Y+1), 
                new Point((int) pd.Points[3].X, (int) pd.Points[3].Y+1)
                });
            return path;
        }

        /// <summary>
        /// Produces gray for each input: the color is first lightened with ControlPaint.LightLight,
        /// then its channels are combined with the weights 0.299, 0.587 and 0.144, scaled by 1.5
        /// and capped at 255, and that level is used for R, G and B.
        /// </summary>
        public static Color[] DesaturateColors(params Color[] colorsToDesaturate)
        {
            Color[] newColors = new Color[colorsToDesaturate.Length];
            for (int i = 0; i < colorsToDesaturate.Length; i++)
            {
                Color lightColor = ControlPaint.LightLight(colorsToDesaturate[i]);
                double value = (lightColor.R * 0.299 + lightColor.G * 0.587 + lightColor.B * 0.144) * 1.5;
                if (value > 255)
                {
                    value = 255;
                }
                newColors[i] = Color.FromArgb((byte)value, (byte)value, (byte)value);
            }
            return newColors;
        }

        /// <summary>
        /// Returns ControlPaint.Light of each input in the same order; OnPaint uses it for the
        /// hover palette.
        /// </summary>
        public static Color[] LightenColors(params Color[] colorsToLighten)
        {
            Color[] newColors = new Color[colorsToLighten.Length];
            for (int i = 0; i < colorsToLighten.Length; i++)
            {
                Color lightColor = ControlPaint.Light(colorsToLighten[i]);
                newColors[i] = lightColor;
            }
            return newColors;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Clamps val into Minimum..Maximum, assigns it through Value, and raises ValueCommit every
        /// time, even when the value did not change. The keys and the wheel rely on the clamping,
        /// because the Value setter itself throws outside the range.
        /// </summary>
        private void SetProperValue(int val)
        {
            if (val < barMinimum)
            {
                this.Value = barMinimum;
            }
            else if (val > barMaximum)
            {
                this.Value = barMaximum;
            }
            else
            {
                this.Value = val;
            }
            if (ValueCommit != null)
            {
                ValueCommit(this, new EventArgs());
            }
        }

        private static bool IsSliderKey(Keys keyData)
        {
            // Masking with Keys.KeyCode drops modifier bits, so Ctrl+Left still counts as a slider
            // key.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
                default:
                    return false;
            }
        }

        private static bool IsPointInRect(Point pt, Rectangle rect)
        {
            // Uses strict comparisons, so points on any edge count as outside; Rectangle.Contains
            // would include the left and top edges.
            if (pt.X > rect.Left & pt.X < rect.Right & pt.Y > rect.Top & pt.Y < rect.Bottom)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The track begins after the square end button, whose side equals the control's thickness,
        /// plus the gap. A 200x30 horizontal slider starts its track at 33.
        /// </summary>
        private int GetSliderStart()
        {
            if (barOrientation == Orientation.Horizontal)
            {
                return (ClientSize.Height + SAPSslider.ctrlSpace);
            }

            return (ClientSize.Width + SAPSslider.ctrlSpace);
        }

        /// <summary>
        /// The track ends before the opposite end button and, with numeric display, before room for
        /// the value box, the label and two gaps; otherwise it stops 2 px short. Example: 200x30
        /// without numeric display gives 200 - 30 - 2 = 168.
        /// </summary>
        private int GetSliderEnd()
        {
            if (barOrientation == Orientation.Horizontal)
            {
                return ClientSize.Width - ClientSize.Height - (this.numericDisplay ? this.unitLabel.Width + this.valueText.Width + SAPSslider.ctrlSpace * 2 : SAPSslider.ctrlSpace - 1);
            }

            return ClientSize.Height - ClientSize.Width - (this.numericDisplay ? this.unitLabel.Height + this.valueText.Height + SAPSslider.ctrlSpace * 2 : SAPSslider.ctrlSpace - 1);
        }

        /// <summary>
        /// One step happens immediately. The 500 ms interval is set after Step because Step has
        /// just set the repeat interval; this longer first delay holds until the first tick's Step
        /// restores 1000 / StepSpeed.
        /// </summary>
        private void decreaseButton_MouseDown(object sender, MouseEventArgs e)
        {
            editMode = false;
            decreasePressed = true;
            Step(-(int)this.smallChange);
            this.stepTimer.Interval = (500);
            this.stepTimer.Start();
        }

        /// <summary>
        /// Releasing the button stops auto-repeat and commits the stepped value.
        /// </summary>
        private void decreaseButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.decreasePressed = false;
            this.stepTimer.Stop();
            if (ValueCommit != null)
            {
                ValueCommit(this, new EventArgs());
            }
        }

        /// <summary>
        /// Steps in the direction of whichever button is held; with neither flag set the tick does
        /// nothing.
        /// </summary>
        private void stepTimer_Tick(object sender, EventArgs e)
        {
            if (this.decreasePressed)
            {
                Step(-(int)this.smallChange);
            }
            else if (this.increasePressed)
            {
                Step((int)this.smallChange);
            }
        }

        /// <summary>
        /// Moves trackerValue by stepSize directly, bypassing the Value setter, and clamps it. It
        /// then syncs the drawn position, raises ValueChanged, adds First or Last at a bound, and
        /// repaints. Example: value 98, max 100, step +5 gives 103, clamped to 100, then the event
        /// and Last.
        /// </summary>
        private void Step(int stepSize)
        {
            // Already at the bound in the step's direction, nothing changes and no event is
            // raised.
            if((trackerValue == barMinimum && stepSize < 0) ||
                (trackerValue == barMaximum && stepSize > 0))
                return;

            if (this.trackerValue >= this.barMinimum && this.trackerValue <= this.barMaximum)
            {
                this.trackerValue += stepSize;
                if (!(this.trackerValue >= this.barMinimum && this.trackerValue <= this.barMaximum))
                {
                    if (this.trackerValue < this.barMinimum)
                    {
                        this.trackerValue = this.barMinimum;
                    }
                    else if (this.trackerValue > this.barMaximum)
                    {
                        this.trackerValue = this.barMaximum;
                    }
                }
                this.mouseDragTrackerValue = this.trackerValue;
                if (ValueChanged != null)
                {
                    ValueChanged(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, this.Value));
                }
                if (ValueChanged != null && this.Value == this.barMinimum)
                {
                    ValueChanged(this, new ScrollEventArgs(ScrollEventType.First, this.Value));
                }
                if (ValueChanged != null && this.Value == this.barMaximum)
                {
                    ValueChanged(this, new ScrollEventArgs(ScrollEventType.Last, this.Value));
                }
                Invalidate();
                // The repeat interval is only set while a button is held; for StepSpeed 20 it is
                // 50 ms.
                if (this.increasePressed || this.decreasePressed)
                {
                    this.stepTimer.Interval = 1000 / this.stepSpeed;
                }
            }
        }

        /// <summary>
        /// Mirrors decreaseButton_MouseDown: one immediate step, then a 500 ms first delay before
        /// repeating.
        /// </summary>
        private void increaseButton_MouseDown(object sender, MouseEventArgs e)
        {
            editMode = false;
            this.increasePressed = true;
            Step((int)this.smallChange);
            this.stepTimer.Interval = (500); // one time after 0.5 sec, after this repeat in 50ms intervals
            this.stepTimer.Start();
        }

        /// <summary>
        /// Stops auto-repeat and commits, as the decrease button does.
        /// </summary>
        private void increaseButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.increasePressed = false;
            this.stepTimer.Stop();
            if (ValueCommit != null)
            {
                ValueCommit(this, new EventArgs());
            }
        }

        /// <summary>
        /// Fills valueText from GetValueCallback when set, otherwise from the number, using the
        /// drawn drag position while the mouse is captured. When the box has focus its text is
        /// reselected so the next keystroke replaces it.
        /// </summary>
        private void updateNumericDisplay()
        {
            if (numericDisplay)
            {
                if (GetValueCallback != null)
                {
                    valueText.Text = GetValueCallback();
                }
                else
                {
                    valueText.Text = (Capture ? mouseDragTrackerValue : Value).ToString();
                }
                if (valueText.Focused)
                {
                    valueText.Select(0, Int32.MaxValue);
                }
            }
        }

        /// <summary>
        /// Leaving the held button counts as a release: auto-repeat stops and ValueCommit fires
        /// once. A leave without a held button does nothing.
        /// </summary>
        private void increaseButton_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.increasePressed)
            {
                this.increasePressed = false;
                this.stepTimer.Stop();
                if (ValueCommit != null)
                {
                    ValueCommit(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Left and Down step down by SmallChange, and Up and Right step up; PageDown and PageUp
        /// use LargeChange. These go through SetProperValue, which clamps and commits, and then
        /// ValueChanged is raised. Home and End jump to the bounds and commit. First or Last
        /// follows when a bound is reached.
        /// </summary>
        private void SAPSslider_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Down:
                    SetProperValue(Value - (int)smallChange);
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, Value));
                    }
                    break;
                case Keys.Up:
                case Keys.Right:
                    SetProperValue(Value + (int)smallChange);
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, Value));
                    }
                    break;
                case Keys.Home:
                    Value = barMinimum;
                    if (ValueCommit != null)
                    {
                        ValueCommit(this, new EventArgs());
                    }
                    break;
                case Keys.End:
                    Value = barMaximum;
                    if (ValueCommit != null)
                    {
                        ValueCommit(this, new EventArgs());
                    }
                    break;
                case Keys.PageDown:
                    SetProperValue(Value - (int)largeChange);
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new ScrollEventArgs(ScrollEventType.LargeDecrement, Value));
                    }
                    break;
                case Keys.PageUp:
                    SetProperValue(Value + (int)largeChange);
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, Value));
                    }
                    break;
                default:
                    break;
            }

            if (ValueChanged != null && this.Value == this.barMinimum)
            {
                ValueChanged(this, new ScrollEventArgs(ScrollEventType.First, this.Value));
            }
            if (ValueChanged != null && this.Value == this.barMaximum)
            {
                ValueChanged(this, new ScrollEventArgs(ScrollEventType.Last, this.Value));
            }

            // A synthetic move at the current cursor position, with no button pressed, refreshes
            // the thumb hover flag and repaints without starting a drag.
            Point p = PointToClient(Cursor.Position);
            OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
        }

        /// <summary>
        /// Same as increaseButton_MouseLeave for the decrease button.
        /// </summary>
        private void decreaseButton_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.decreasePressed)
            {
                this.decreasePressed = false;
                this.stepTimer.Stop();
                if (ValueCommit != null)
                {
                    ValueCommit(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Lets digits, backspace, period and comma through and marks the box as being edited;
        /// Enter ends editing, validates and reselects the text; every other character is
        /// suppressed. Without SetValueCallback, text with a period or comma fails Convert.ToInt32
        /// and is rejected.
        /// </summary>
        private void valueText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ( (e.KeyChar >= '0' && e.KeyChar <= '9') || // digit
                (e.KeyChar == '\b') || // backspace
                (e.KeyChar == '.') || // period
                (e.KeyChar == ',')  // comma
                )
            {
                editMode = true;
                e.Handled = false;
            }
            else if (e.KeyChar == '\r') // enter
            {
                editMode = false;
                ValidateText();
                valueText.Select(0, Int32.MaxValue);
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Parses the text through SetValueCallback when set, otherwise with Convert.ToInt32
        /// checked against the range. Failures are swallowed. The box is then rewritten from the
        /// current value, so rejected input such as "150" with a maximum of 100 is replaced by the
        /// old value.
        /// </summary>
        private void ValidateText()
        {
            bool accepted = false;
            try
            {
                if (SetValueCallback != null)
                {
                    Value = SetValueCallback(valueText.Text);
                } else
                {
                    int newVal = Convert.ToInt32(valueText.Text);
                    if (newVal < Minimum || newVal > Maximum)
                    {
                        // Throwing here sends out-of-range input into the same catch as parse
                        // errors.
                        throw new Exception();
                    }
                    this.Value = newVal;
                    // The callback above reports its own value; this path has no one else to.
                    accepted = true;
                }
            }
            catch (Exception)
            {
            }
            if (accepted)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, Value));
                }
                if (ValueCommit != null)
                {
                    ValueCommit(this, new EventArgs());
                }
            }
            updateNumericDisplay();
            Invalidate();
        }

        /// <summary>
        /// Leaving the box mid-edit discards the typed text and shows the current value; the text
        /// is applied only with Enter.
        /// </summary>
        private void valueText_Leave(object sender, System.EventArgs e)
        {
            if (this.editMode)
            {
                this.editMode = false;
                updateNumericDisplay();
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns stepTimer, before the base class disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created in InitializeComponent, where their MouseDown, MouseUp and MouseLeave handlers
        /// are wired; DrawSlider resizes and repositions both buttons on every paint.
        /// </summary>
        private System.Windows.Forms.Button decreaseButton;
        /// <summary>
        /// A WinForms timer, so its Tick and therefore Step run on the UI thread, the same thread
        /// as painting and input.
        /// </summary>
        private System.Windows.Forms.Timer stepTimer;
        private System.Windows.Forms.Button increaseButton;
        /// <summary>
        /// Shown only with NumericDisplay; the Unit setter measures its auto-sized width.
        /// </summary>
        private Label unitLabel;
        /// <summary>
        /// Shown only with NumericDisplay; KeyPress filters input and drives ValidateText, and
        /// Leave abandons unfinished edits.
        /// </summary>
        private TextBox valueText;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SAPSslider));
            this.decreaseButton = new System.Windows.Forms.Button();
            this.stepTimer = new System.Windows.Forms.Timer(this.components);
            this.increaseButton = new System.Windows.Forms.Button();
            this.unitLabel = new System.Windows.Forms.Label();
            this.valueText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // decreaseButton
            // 
            this.decreaseButton.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.decreaseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.decreaseButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.decreaseButton.FlatAppearance.BorderSize = 0;
            this.decreaseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.decreaseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.decreaseButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.decreaseButton.Image = ((System.Drawing.Image)(resources.GetObject("decreaseButton.Image")));
            this.decreaseButton.Location = new System.Drawing.Point(0, 0);
            this.decreaseButton.Margin = new System.Windows.Forms.Padding(0);
            this.decreaseButton.MaximumSize = new System.Drawing.Size(40, 40);
            this.decreaseButton.Name = "decreaseButton";
            this.decreaseButton.Size = new System.Drawing.Size(22, 30);
            this.decreaseButton.TabIndex = 0;
            this.decreaseButton.UseVisualStyleBackColor = false;
            this.decreaseButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.decreaseButton_MouseDown);
            this.decreaseButton.MouseLeave += new System.EventHandler(this.decreaseButton_MouseLeave);
            this.decreaseButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.decreaseButton_MouseUp);
            // 
            // stepTimer
            // 
            this.stepTimer.Interval = 1000;
            this.stepTimer.Tick += new System.EventHandler(this.stepTimer_Tick);
            // 
            // increaseButton
            // 
            this.increaseButton.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.increaseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.increaseButton.FlatAppearance.BorderSize = 0;
            this.increaseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.increaseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.increaseButton.ForeColor = System.Drawing.Color.Transparent;
            this.increaseButton.Image = ((System.Drawing.Image)(resources.GetObject("increaseButton.Image")));
            this.increaseButton.Location = new System.Drawing.Point(107, 0);
            this.increaseButton.Margin = new System.Windows.Forms.Padding(0);
            this.increaseButton.MaximumSize = new System.Drawing.Size(40, 40);
            this.increaseButton.Name = "increaseButton";
            this.increaseButton.Size = new System.Drawing.Size(22, 30);
            this.increaseButton.TabIndex = 1;
            this.increaseButton.UseVisualStyleBackColor = false;
            this.increaseButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.increaseButton_MouseDown);
            this.increaseButton.MouseLeave += new System.EventHandler(this.increaseButton_MouseLeave);
            this.increaseButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.increaseButton_MouseUp);
            // 
            // unitLabel
            // 
            this.unitLabel.AutoSize = true;
            this.unitLabel.Location = new System.Drawing.Point(170, 9);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.unitLabel.Size = new System.Drawing.Size(23, 16);
            this.unitLabel.TabIndex = 3;
            this.unitLabel.Text = "%";
            this.unitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.unitLabel.Visible = false;
            // 
            // valueText
            // 
            this.valueText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.valueText.Location = new System.Drawing.Point(132, 6);
            this.valueText.MinimumSize = new System.Drawing.Size(30, 0);
            this.valueText.Name = "valueText";
            this.valueText.Size = new System.Drawing.Size(39, 22);
            this.valueText.TabIndex = 4;
            this.valueText.Text = "12345";
            this.valueText.Visible = false;
            this.valueText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.valueText_KeyPress);
            this.valueText.Leave += new System.EventHandler(this.valueText_Leave);
            // 
            // SAPSslider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.valueText);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.decreaseButton);
            this.Controls.Add(this.increaseButton);
            this.Name = "SAPSslider";
            this.Size = new System.Drawing.Size(200, 30);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SAPSslider_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
