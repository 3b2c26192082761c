/*
 * Builds a scrolling panel of sliders, counters, countdowns and buttons from the model variables
 * the network client reports. Each control is shown or hidden as its server-mirrored "Show..."
 * parameter changes. initInstance, run from SetupParameters, matches each variable's postFix
 * against GuiControlTypeList and wraps each match in a ControlBaseInfo, whose constructor builds
 * the matching MixedController subclass. Each controller listens to its enable parameter and calls
 * controlStatusChanged on this container, which creates or removes the user control: buttons are
 * packed two to a ModelControlButtonContainer row, and other controls go straight into
 * containerPanel. After each change, row widths are recomputed to fill the panel, with all sliders
 * sharing one unit width. The server "reset" parameter dropping below 1 and then rising again
 * triggers a full rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using ObsaVex;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
	/// <summary>
	/// Control that holds all the ModelControl... type controls 
	/// </summary>
	public class ModelControlContainer : GenericUserControl
	{
		#region VAR

		/// <summary>
		/// One ControlBaseInfo per matching pair of model variable and postfix. It is replaced on
		/// each initInstance, after the old entries have been detached from the model.
		/// </summary>
		public ArrayList allControllerList;
		/// <summary>
		/// Refers to containerPanel.Controls once initInstance has run and is null before that,
		/// which is why the resize paths test it for null.
		/// </summary>
		protected Control.ControlCollection controlCollection;
		/// <summary>
		/// Set when the reset parameter drops below 1 and cleared at the end of initInstance. Only
		/// while it is set does a later value of 1 or more trigger a rebuild.
		/// </summary>
		private bool modelIsInitializing;
		/// <summary>
		/// Created on the first initInstance and kept across rebuilds, so its value listener is
		/// added only once.
		/// </summary>
		private ParameterVariableEnum modelInitialization;
		/// <summary>
		/// Button rows, each holding up to two buttons. They are tracked here as well as in
		/// controlCollection so that free slots can be found and empty rows removed.
		/// </summary>
		private List<ModelControlButtonContainer> listOfModelControlButtonContainers = new List<ModelControlButtonContainer>();

		#endregion

		System.ComponentModel.IContainer components;

		private System.Windows.Forms.ErrorProvider errorProvider1;
		public FlowLayoutPanel containerPanel;

		/// <summary>
		/// Shared tooltip handed to every button and countdown control. Because it is static, each
		/// new container instance replaces it for controls created afterwards.
		/// </summary>
		static ToolTipImproved dynamicToolTip = null;

		/// <summary>
		/// Parameter list under which every server-mirrored parameter in this file is created; it
		/// is resolved once, when the class is first used.
		/// </summary>
		static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");

		/// <summary>
		/// Container control constructor, uses a list of GUI control types, sets up the GUI by 
		/// creating individual controls for each entry on the model
		/// </summary>
		public ModelControlContainer(Form parent) : base(parent)
		{
			InitializeComponent();
			dynamicToolTip =  new ToolTipImproved(); 
		}

		public override void ConnectionObtained(INetClient initializedNetClient)
		{
			base.ConnectionObtained(initializedNetClient);
		}

		public override void SetupParameters()
		{
			base.SetupParameters();
			// initInstance runs after the base setup and rebuilds every control from the current
			// model variables.
			initInstance();
		}

		#region res

		/// <summary>
		/// Width kept free at the right of each row. Every resize pass first sets it to 18 if the
		/// vertical scroll bar is visible and to 4 if not, so the starting 12 only matters before
		/// the first pass.
		/// </summary>
		private int widthVerticalBar = 12;

		/// <summary>
		/// Wired to Resize in InitializeComponent. It does nothing until initInstance has set
		/// controlCollection and at least one control exists.
		/// </summary>
		private void OnResize(object sender, EventArgs e)
		{
			if (controlCollection != null && controlCollection.Count > 0) {
				ResizeAllControlsOnFlowLayout(sender, e);
			}
		}

		/// <summary>
		/// Here sender is this container, so every row width comes from its size. Unlike
		/// ResizeAllControls, sliders only get a new width and keep whatever unit width was last
		/// forced on them.
		/// </summary>
		private void ResizeAllControlsOnFlowLayout(object sender, EventArgs e)
		{
			// A visible scroll bar takes width inside the panel, so rows are narrowed further. For
			// example, a container 234 pixels wide with no padding gives rows of 216 pixels with
			// the bar visible and 230 without.
			if (containerPanel.VerticalScroll.Visible) {
                this.widthVerticalBar = 18;
			} else {
                this.widthVerticalBar = 4;
			}

			foreach (Control controlCollectionControl in controlCollection) {
				Control otherControl = (Control)sender;

				if (controlCollectionControl is ModelControlButtonContainer)
					ResizeModelControlButton(sender, controlCollectionControl, otherControl);
				else if (controlCollectionControl is ModelControlSlider) {
					ResizeModelControlSlider(sender, controlCollectionControl, otherControl);
				} else if (controlCollectionControl is ModelControlCounter) {
					ResizeModelControlCounter(sender, controlCollectionControl, otherControl);
				} else if (controlCollectionControl is ModelControlCountdown) {
					ResizeModelControlCountdown(sender, controlCollectionControl, otherControl);
				}
			}
		}

		private void ResizeModelControlButton(object sender, Control c, Control control)
		{
			var containerControl = (ModelControlButtonContainer)c;

			// After the row is sized, each button and its inner button are docked to Fill so they
			// stretch across their table cells. This replaces the Left or Right anchors set in
			// insertButtonIntoContainer. The loop casts every control in TableLayoutPanel1 to
			// ModelControlButton, so only buttons may be placed there.
			containerControl.Width = control.Width - control.Padding.Horizontal - this.widthVerticalBar;

			foreach (ModelControlButton currentModelControlButton in containerControl.TableLayoutPanel1.Controls) {
				currentModelControlButton.Dock = DockStyle.Fill;
				currentModelControlButton.TheButton.Dock = DockStyle.Fill;
			}
		}

		private void ResizeModelControlSlider(object sender, Control c, Control control)
		{
			c.Width = control.Width - control.Padding.Horizontal - this.widthVerticalBar;
		}

		private void ResizeModelControlCounter(object sender, Control c, Control control)
		{
			c.Width = control.Width - control.Padding.Horizontal - this.widthVerticalBar;
		}

		private void ResizeModelControlCountdown(object sender, Control c, Control control)
		{
			// Countdowns are sized from ClientSize, which excludes the container's border, while
			// the other types use the full Width.
			c.Width = control.ClientSize.Width - control.Padding.Horizontal - this.widthVerticalBar;
		}
		#endregion

		/// <summary>
		/// Clears the container and creates new controls according to model and container values
		/// </summary>
		public void initInstance()
		{
			// The panel is emptied first. The old controllers then drop their enable listeners and
			// dispose their user controls, so events from the previous model can no longer reach
			// their controls.
			containerPanel.Controls.Clear();
			if (allControllerList != null) {
				foreach (ControlBaseInfo controlInfo in allControllerList) {
					controlInfo.mixedControl.detachFromModel();
				}
			}
			// Button rows keep their own id-to-control registrations, which are emptied before the
			// list of rows is discarded.
			foreach(ModelControlButtonContainer currentModelControlButtonContainer in listOfModelControlButtonContainers){
				currentModelControlButtonContainer.RemoveAllUserControls();
			}
			listOfModelControlButtonContainers.Clear();


			allControllerList = new ArrayList();
			// This is the live collection, so controls added to containerPanel later are seen
			// through controlCollection.
			controlCollection = containerPanel.Controls;

			// The asserted condition is the one that should hold: the collection must be empty
			// after the clear above.
			ClientWarningManager.get().reportAssert(controlCollection.Count == 0, "controlCollection is not emptied."); 

			// Every model variable is tested against every entry of GuiControlTypeList. A variable
			// whose postFix matches none is ignored, and one that matched several entries would
			// get one controller per match.
			foreach (ModelControlVariable mvar in netClient.getModelControlVariables()) {
				foreach (GuiControlInfo controlInfoItem in GuiControlTypeList) {
					if (mvar.postFix == controlInfoItem.postfix) {
						ControlBaseInfo controlInfo = new ControlBaseInfo(mvar.name, controlInfoItem, netClient, this, mvar.hasUnit, mvar.hasUnitFactor, _lleapEventHubHandlerService);
						allControllerList.Add(controlInfo);
						// A controller whose enable parameter was already positive ran
						// enableChanged in its constructor, before this entry was added to
						// allControllerList, so that call could not create its control. This call
						// creates it now that the entry is listed.
						if (controlInfo.mixedControl.controlEnabled) {
							controlStatusChanged(controlInfo.mixedControl.getUniqueId(), true);
						}
					}
				}
			}
			// The reset parameter is mirrored and subscribed only on the first build.
			if (modelInitialization == null) {
				ParameterMaker pmaker = ParameterMaker.sGet();
				modelInitialization = (ParameterVariableEnum)pmaker.createServerMirrorParameter(ParameterListName, "reset", ParameterType.integer);
				modelInitialization.AddValueListener(new PropertyChangedEventHandler(modelInitializationChanged));
			}
			// Cleared here so that the next rebuild happens only after the reset parameter has
			// dipped below 1 again.
			modelIsInitializing = false;
		}

		/// <summary>
		/// Trace: a value of 0 sets the flag and returns, a following 1 finds the flag set and
		/// calls initInstance, which clears it, and a further 1 without a dip does nothing.
		/// </summary>
		private void modelInitializationChanged(object sender, EventArgs args)
		{
			if (modelInitialization.paramValue < 1) {
				modelIsInitializing = true;
				return;
			}
			if (modelIsInitializing) {
				initInstance();
			}
		}

		/// <summary>
		/// Creates or removes a control depending on the state the controller sends
		/// </summary>
		public void controlStatusChanged(string stem, bool? enabled)
		{
			// Entries are matched by stem, and the loop stops at the first match, so if two
			// entries share a stem only the first one is changed.
			foreach (ControlBaseInfo currentControllerInfo in allControllerList) {
				if (stem == currentControllerInfo.stem) {
					// null counts as not enabled here. The removal branch below acts only on an
					// explicit false, so null, as sent by unitChanged, only leads to the resize
					// pass.
					if (enabled.GetValueOrDefault()) {
						currentControllerInfo.mixedControl.controlEnabled = true;

						// Each call with true creates a new user control from the controller.
						UserControl uC = currentControllerInfo.mixedControl.createNewControl();
						// Buttons are recognised by the control's Name and go into a shared
						// two-slot row instead of straight into the panel.
						if (uC.Name == "ModelControlButton") {
							insertButtonIntoContainer(uC, currentControllerInfo.mixedControl.getUniqueId());
						} else {
							AddControl(uC);
						}
					} else {
						bool? Boolean = enabled;
						bool flag = false;
						if (Boolean.GetValueOrDefault() == flag & Boolean.HasValue) {
							currentControllerInfo.mixedControl.controlEnabled = false;

							// Buttons are removed by id through their row; other types are removed
							// directly from the panel.
							if (currentControllerInfo.info.Type != mixedControllerType.button) {
								controlCollection.Remove(currentControllerInfo.mixedControl.getUserControl());
							} else {
								this.RemoveButtonFromContainer(currentControllerInfo.mixedControl.getUserControl(), currentControllerInfo.mixedControl.getUniqueId());								
							}
						}
					}
					// The container is passed as sender, so widths are taken from its size.
					ResizeAllControls(this);
					break;
				}
			}
		}

		/// <summary>
		/// Reuses the first row with a free slot, or else creates a row and adds it to the panel
		/// and the list. The new button goes into column 0 anchored left, unless the row already
		/// holds a button outside column 2, in which case it goes into column 2 anchored right.
		/// </summary>
		private void insertButtonIntoContainer(UserControl uc, string uniqueId)
		{
			var c = findButtonContainterNotFilledUp();

			if (c == null) {
				c = new ModelControlButtonContainer();
				AddControl(c);
				listOfModelControlButtonContainers.Add(c);
			}

			var rc = (ModelControlButton)uc;
			var column = 0;

			((Control)rc).Anchor = AnchorStyles.Left;
			rc.TheButton.Anchor = AnchorStyles.Left;

			// Examples: in an empty row the button goes to column 0. In a row whose single button
			// is in column 0, it goes to column 2. In a row whose only button sits in column 2, it
			// goes to column 0.
			if (c.NumberOfButtonsInContainer != 0) {
				foreach (ModelControlButton currentModelControlButton in (c.TableLayoutPanel1.Controls)) {
					if (c.TableLayoutPanel1.GetCellPosition((Control)(currentModelControlButton)).Column != 2) {
						column = 2;
						((Control)rc).Anchor = AnchorStyles.Right;
						rc.TheButton.Anchor = AnchorStyles.Right;
					}

				}
			}

			c.TableLayoutPanel1.Controls.Add(uc, column, 0);
			c.AddUserControlToArray(uniqueId, uc);
			// This count is what findButtonContainterNotFilledUp and RemoveButtonFromContainer
			// test.
			c.NumberOfButtonsInContainer++;
		}

		/// <summary>
		/// Returns the first row, in creation order, holding fewer than two buttons, or null when
		/// every row is full or none exist.
		/// </summary>
		private ModelControlButtonContainer findButtonContainterNotFilledUp()
		{
			foreach (ModelControlButtonContainer currentModelControlButtonContainer in listOfModelControlButtonContainers) {
				if (currentModelControlButtonContainer.NumberOfButtonsInContainer < 2) {
					return currentModelControlButtonContainer;
				}
			}
			return null;
		}

		/// <summary>
		/// Asks each row in turn to remove the control with this id, and stops at the first row
		/// that reports success. A row left with no buttons is taken out of the panel and the list
		/// and then disposed. The break right after changing the list ends the enumeration over it.
		/// </summary>
		private void RemoveButtonFromContainer(UserControl uC, string Id)
		{
			foreach (ModelControlButtonContainer currentModelControlButtonContainer in listOfModelControlButtonContainers) {
				if (currentModelControlButtonContainer.RemoveUserControl(Id)) {
					if (currentModelControlButtonContainer.NumberOfButtonsInContainer == 0) {
					    controlCollection.Remove(currentModelControlButtonContainer);
					    listOfModelControlButtonContainers.Remove(currentModelControlButtonContainer);
						currentModelControlButtonContainer.TableLayoutPanel1.Dispose();
						currentModelControlButtonContainer.Dispose();
					}
					break;
				}

				}
		}

		/// <summary>
		/// Adds a new usercontrol to the containerPanel and set the paddings
		/// </summary>
		public void AddControl(UserControl uc)
		{
            // Left and right padding of 12 pixels, top and bottom of 0.
            uc.Padding = new Padding(12, 0, 12, 0);    // Margin adds space outside the control, padding is inner space
            controlCollection.Add(uc);
		}

		// Called by the containers when a new element is added.
		private void ResizeAllControls(object sender)
		{
			// Runs in two passes. The first sizes buttons, counters and countdowns and finds the
			// largest unit width any slider needs. The second forces that width on every slider
			// and then sizes it, so slider units line up. For example, sliders needing 30, 45 and
			// 20 pixels all get 45.
			if (controlCollection != null && controlCollection.Count > 0) {
				if (containerPanel.VerticalScroll.Visible) {
                    this.widthVerticalBar = 18;
				} else {
                    this.widthVerticalBar = 4;
				}

				int widthOfLargestUnit = 0;
				foreach (Control controlCollectionControl in controlCollection) {
					Control otherControl = (Control)sender;

					if (controlCollectionControl is ModelControlButtonContainer)
						ResizeModelControlButton(sender, controlCollectionControl, otherControl);
					else if (controlCollectionControl is ModelControlSlider) {
						if (((ModelControlSlider)controlCollectionControl).GetRequiredUnitWidth() > widthOfLargestUnit)
							widthOfLargestUnit = ((ModelControlSlider)controlCollectionControl).GetRequiredUnitWidth();
					} else if (controlCollectionControl is ModelControlCounter) {
						ResizeModelControlCounter(sender, controlCollectionControl, otherControl);
					} else if (controlCollectionControl is ModelControlCountdown) {
						ResizeModelControlCountdown(sender, controlCollectionControl, otherControl);
					}
				}

				foreach (Control controlCollectionControl in controlCollection) {
					Control otherControl = (Control)sender;

					if (controlCollectionControl is ModelControlSlider) {
						((ModelControlSlider)controlCollectionControl).ForceUnitWidth(widthOfLargestUnit);
						ResizeModelControlSlider(sender, controlCollectionControl, otherControl);
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components owns errorProvider1, so disposing it releases the error provider too.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// containerPanel is placed inside the inherited topExtensionPanel, docked to fill it and
		/// set to AutoScroll. Rows wider or taller than the panel therefore bring up the scroll bar
		/// that the resize code measures. OnResize is also hooked to Resize here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.containerPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.topExtensionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// topExtensionPanel
			// 
			this.topExtensionPanel.Controls.Add(this.containerPanel);
			this.topExtensionPanel.Size = new System.Drawing.Size(210, 54);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// containerPanel
			// 
			this.containerPanel.AutoScroll = true;
			this.containerPanel.BackColor = System.Drawing.Color.Transparent;
			this.containerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containerPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.containerPanel.Location = new System.Drawing.Point(0, 0);
			this.containerPanel.Margin = new System.Windows.Forms.Padding(0);
			this.containerPanel.Name = "containerPanel";
			this.containerPanel.Size = new System.Drawing.Size(210, 54);
			this.containerPanel.TabIndex = 2;
			this.containerPanel.TabStop = true;
			// 
			// ModelControlContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.ForeColor = System.Drawing.Color.Black;
			this.GradientColorEnd = System.Drawing.Color.FromArgb(144, 143, 143);
			this.GradientColorStart = System.Drawing.Color.FromArgb(186, 186, 185);
			this.Name = "ModelControlContainer";
			this.PaintGradient = true;
			this.Size = new System.Drawing.Size(234, 92);
			this.Resize += new System.EventHandler(this.OnResize);
			this.topExtensionPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Combines a set of instructions how to create a certain type of ModelControl... usercontrol,
		/// to a set of instructions how to create this control distinguished by a GUI postfix
		/// </summary>
		public GuiControlInfo[] GuiControlTypeList = {
			new GuiControlInfo(mixedControllerType.CountDownTimer, "ShowCountdown", "Event"),
			new GuiControlInfo(mixedControllerType.Slider, "ShowSlider"),
			new GuiControlInfo(mixedControllerType.Counter, "ShowCounter"),
			new GuiControlInfo(mixedControllerType.button, "ShowButton")
		};

		/// <summary>
		/// Distingusher for different mixed controller types, Incerase the value to set the 
		/// visualized order of the model controls If a new mixed control type is added, please
		/// ensure that all the code in ModelConrolContainer is updated accordingly. (two last places)
		/// </summary>
		public enum mixedControllerType
		{
			/// <summary>
			/// Each member needs an entry in GuiControlTypeList and a case in ControlBaseInfo's
			/// constructor. Without a case, the default branch leaves mixedControl null.
			/// </summary>
			Slider, 
			CountDownTimer, 
			Counter,
			button
		}

		/// <summary>
		/// Combines the important information for how to create a certain type of a ModelControlContainer
		/// </summary>
		public class GuiControlInfo
		{
			/// <summary>
			/// Compared for equality with each model variable's postFix in initInstance.
			/// </summary>
			public string postfix;
			public int postfixLength;
			/// <summary>
			/// Empty for entries made with the two-argument constructor.
			/// </summary>
			public string prefixOfPostfix;
			public mixedControllerType type;

			/// <summary>
			/// Constructor for the GuiInfoControl
			/// </summary>
			public GuiControlInfo(mixedControllerType _type, string _postfix, string _prefixOfPostfix)
			{
				postfix = _postfix;
				postfixLength = _postfix.Length;
				prefixOfPostfix = _prefixOfPostfix;
				type = _type;
			}

			/// <summary>
			/// Constructor for the guiControlInfo
			/// </summary>
			public GuiControlInfo(mixedControllerType _type, string _postfix) : this(_type, _postfix, "")
			{
			}

			/// <summary>
			/// Read-only view of type, used in controlStatusChanged to tell buttons from the other
			/// controls on removal.
			/// </summary>
			public mixedControllerType Type { get {return type;} }
		}

		/// <summary>
		/// Internal helper class
		/// </summary>
		public class ControlBaseInfo
		{
			/// <summary>
			/// Model variable name, also used as the controller's unique id. It is the key
			/// controlStatusChanged matches against.
			/// </summary>
			public string stem;

			public GuiControlInfo info;
			public MixedController mixedControl;
			/// <summary>
			/// Back reference through which the controllers report enable changes.
			/// </summary>
			public ModelControlContainer control;

			public ControlBaseInfo(string _stem, GuiControlInfo _info, INetClient _netClient,
			                       ModelControlContainer _control, bool hasUnit, bool hasUnitFactor, 
								   LleapEventHubHandlerService lleapEventHubHandlerService)
			{
				stem = _stem;
				info = _info;
				control = _control;

				// control is assigned before this switch because a controller constructor may call
				// enableChanged, which reaches owner.control.
				switch (info.type) {
				case mixedControllerType.Slider:
					// "No GUI name" is the label until enableChanged replaces it with the
					// translated name fetched from the server.
					mixedControl = new SliderController("No GUI name", stem, _netClient, this, hasUnit, hasUnitFactor, lleapEventHubHandlerService);
					break;
				case mixedControllerType.button:
					mixedControl = new ButtonController("No GUI name", stem, _netClient, this, lleapEventHubHandlerService);
					break;
				case mixedControllerType.CountDownTimer:
					mixedControl = new CountdownController("No GUI name", stem, _netClient, this, lleapEventHubHandlerService);
					break;
				case mixedControllerType.Counter:
					mixedControl = new CounterController("No GUI name", stem, _netClient, this, lleapEventHubHandlerService);
					break;
				default:
					break;
				}
			}

			/// <summary>
			/// Text form of the controller, from its ToString.
			/// </summary>
			public string mixedController {
				get { return mixedControl.ToString(); }
			}
		}

		#region Mixed Controllers

		/// <summary>
		/// Binds one model variable to one user control. Each subclass constructor creates the
		/// enable parameter and calls enableChanged at once if it is already positive, and only
		/// then subscribes, so the initial state is not missed. The base enableChanged updates
		/// controlEnabled, fetches the display name the first time and reports to the container.
		/// </summary>
		public abstract class MixedController
		{
			public abstract UserControl createNewControl();

			/// <summary>
			/// Written both here and by controlStatusChanged.
			/// </summary>
			public bool controlEnabled;
			protected string uniqueId;
			protected ParameterVariableInteger enableControlVariable;
			protected ParameterVariableString guiNameVariable;
			protected ControlBaseInfo owner;
			protected UserControl userControl;
			protected INetClient netClient;
			private string guiName;
			protected PropertyChangedEventHandler enableChangedEventHandler;

			protected string GuiName {
				get { return guiName; }
				set { guiName = value; }
			}

			public MixedController(string _uniqueId, INetClient _netClient, ControlBaseInfo _owner)
			{
				owner = _owner;
				uniqueId = _uniqueId;
				controlEnabled = false;
				userControl = null;
				netClient = _netClient;
			}

			public string getUniqueId()
			{
				return uniqueId;
			}

			public UserControl getUserControl()
			{
				return userControl;
			}

			/// <summary>
			/// Only forgets the reference; the control is neither removed nor disposed.
			/// </summary>
			public void removeUserControl()
			{
				userControl = null;
			}

			/// <summary>
			/// Relies on enableControlVariable, which every subclass constructor sets. It removes
			/// the enable listener and disposes any user control.
			/// </summary>
			public virtual void detachFromModel()
			{
				enableControlVariable.RemoveValueListener(enableChangedEventHandler);
				if (userControl != null) {
					userControl.Dispose();
					userControl = null;
				}
			}

			protected virtual void enableChanged(object sender, EventArgs args)
			{
				Profiler.Report("ModelControlEnableChanged");

				// Any positive value enables the control; zero or a negative value disables it.
				controlEnabled = enableControlVariable.paramValue > 0;
				// The name is fetched only on the first enable and then kept. If the parameter
				// cannot be created, the id followed by "(NoGuiName)" is used instead.
				if (controlEnabled && guiNameVariable == null) {
					ParameterMaker pmaker = ParameterMaker.sGet();
					guiNameVariable = (ParameterVariableString)pmaker.createServerMirrorParameter(ParameterListName, uniqueId + "GuiName", ParameterType.integer);
					if (guiNameVariable != null) {
						guiName = SapsCommonResources.Translator.gettextTranslate(guiNameVariable.paramValue);
					} else
						guiName = uniqueId + "(NoGuiName)";
				}
				// The container then creates or removes the user control to match.
				owner.control.controlStatusChanged(uniqueId, controlEnabled);
			}


		}
        
		/// <summary>
		/// Reads the slider's current double value from the parameter named by the id and writes
		/// user moves to "reset" plus the capitalised id. Optional unit and unit-factor parameters
		/// set what the slider displays.
		/// </summary>
		public class SliderController : MixedController
		{
			private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
			protected ParameterVariableString unitVariable;
			protected ParameterVariableDouble unitFactorVariable;
			protected PropertyChangedEventHandler unitChangedEventHandler;
			protected PropertyChangedEventHandler unitFactorChangedEventHandler;

			protected ParameterVariableDouble writeVariable;
			protected ParameterVariableDouble readVariable;
			protected double minValue;
			protected double maxValue;

			protected PropertyChangedEventHandler readVarEventHandler;

			public SliderController(string _guiName, string baseName, INetClient _netClient, ControlBaseInfo _owner, bool hasUnit, bool hasUnitFactor, LleapEventHubHandlerService lleapEventHubHandlerService)
				: base(baseName, _netClient, _owner)
			{
				_lleapEventHubHandlerService = lleapEventHubHandlerService;

				ParameterMaker pmaker = ParameterMaker.sGet();
				enableControlVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, baseName + "ShowSlider", ParameterType.integer);
				if (hasUnit) {
					unitVariable = (ParameterVariableString)pmaker.createServerMirrorParameter(ParameterListName, uniqueId + "Unit", ParameterType.integer);
					unitChangedEventHandler = new PropertyChangedEventHandler(unitChanged);
					unitVariable.AddValueListener(unitChangedEventHandler);
				}
				if (hasUnitFactor) {
					unitFactorVariable = (ParameterVariableDouble)pmaker.createServerMirrorParameter(ParameterListName, uniqueId + "UnitFactor", ParameterType.integer);
					unitFactorChangedEventHandler = new PropertyChangedEventHandler(unitFactorChanged);
					unitFactorVariable.AddValueListener(unitFactorChangedEventHandler);
				}

				// Read and write parameters are created lazily, on the first enable.
				readVariable = null;
				writeVariable = null;
				GuiName = _guiName;
				readVarEventHandler = new PropertyChangedEventHandler(readVariableChanged);

				// readVarEventHandler is created above because the enableChanged override
				// subscribes it. The enable listener is added only after this explicit first call.
				if (enableControlVariable.paramValue > 0) {
					enableChanged(null, null);
				}
				enableChangedEventHandler = new PropertyChangedEventHandler(enableChanged);
				enableControlVariable.AddValueListener(enableChangedEventHandler);
            }

			public override UserControl createNewControl()
			{
				// Needs readVariable, which exists only after enableChanged has seen a positive
				// value. The slider's range is copied from it.
				minValue = readVariable.MinRange;
				maxValue = readVariable.MaxRange;
				userControl = new ModelControlSlider(GuiName, minValue, maxValue, new ModelSliderChanged(sliderChanged));
				((ModelControlSlider)userControl).Unit = (unitVariable == null) ? string.Empty : unitVariable.paramValue;
				((ModelControlSlider)userControl).UnitFactor = (unitFactorVariable == null) ? 1 : unitFactorVariable.paramValue;
				// Pushes the current server value into the newly created slider.
				readVariableChanged(null, null);
				return userControl;
			}

			public void sliderChanged(double newValue)
			{
				writeVariable.paramValue = newValue;
			}

			protected void readVariableChanged(object sender, EventArgs args)
			{
				if (userControl != null) {
					double value = readVariable.paramValue;
					
					((ModelControlSlider)userControl).newSliderValue(value);
				}
			}

			public override void detachFromModel()
			{

				if (unitVariable != null)
					unitVariable.RemoveValueListener(unitChangedEventHandler);
				if (unitFactorVariable != null)
					unitFactorVariable.RemoveValueListener(unitFactorChangedEventHandler);
				base.detachFromModel();
			}

			protected override void enableChanged(object sender, EventArgs args)
			{
				// On enable, the read and write parameters are created once and the read listener
				// is subscribed; on disable it is unsubscribed.
				if (enableControlVariable.paramValue > 0) {
					ParameterMaker pmaker = ParameterMaker.sGet();
					if (readVariable == null) {
						readVariable = (ParameterVariableDouble)pmaker.createServerMirrorParameter(ParameterListName, uniqueId, ParameterType.integer);
					}
					if (writeVariable == null) {
						string resetName = uniqueId;
						// For example, "pressure" becomes "Pressure", giving the write parameter
						// "resetPressure". An empty id would make resetName[0] throw.
						resetName = Char.ToUpper(resetName[0]) + resetName.Substring(1);
						writeVariable = (ParameterVariableDouble)pmaker.createServerMirrorParameter(ParameterListName, "reset" +
						resetName, ParameterType.integer);
					}
					readVariable.AddValueListener(readVarEventHandler);
				} else if (readVariable != null) {
					readVariable.RemoveValueListener(readVarEventHandler);
				}

				// The base call reports to the container, which creates the control. The read
				// below then fills that control with the current value.
				base.enableChanged(sender, args);

				if (enableControlVariable.paramValue > 0) {
					readVariableChanged(null, null);
				}
			}

			protected void unitChanged(object sender, EventArgs args)
			{
				if (userControl != null)
					((ModelControlSlider)userControl).Unit = unitVariable.paramValue;
				// Passing null to controlStatusChanged neither creates nor removes anything; it
				// only reruns the layout, so the shared slider unit width is recomputed for the
				// new unit text.
				owner.control.controlStatusChanged(uniqueId, null);
			}
            protected void unitFactorChanged(object sender, EventArgs args)
            {
                // A new factor updates the slider but does not rerun the layout.
                if (userControl != null)
                    ((ModelControlSlider)userControl).UnitFactor = unitFactorVariable.paramValue;
            }
		}

		/// <summary>
		/// A click writes 1 to the parameter named by the button's id; this class never writes any
		/// other value.
		/// </summary>
		public class ButtonController : MixedController
		{
			private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
			protected ParameterVariableInteger resetVariable;

			public ButtonController(string _guiName, string baseName, INetClient _netClient, ControlBaseInfo _owner, LleapEventHubHandlerService lleapEventHubHandlerService)
				: base(baseName, _netClient, _owner)
			{
				ParameterMaker pmaker = ParameterMaker.sGet();
				enableControlVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, baseName + "ShowButton", ParameterType.integer);

				resetVariable = null;

				GuiName = _guiName;

				if (enableControlVariable.paramValue > 0) {
					enableChanged(null, null);
				}
				enableChangedEventHandler = new PropertyChangedEventHandler(enableChanged);
				enableControlVariable.AddValueListener(enableChangedEventHandler);
				_lleapEventHubHandlerService = lleapEventHubHandlerService;
			}

			public override UserControl createNewControl()
			{
				userControl = new ModelControlButton(GuiName, new ModelButtonPressed(buttonClicked),ModelControlContainer.dynamicToolTip);
				return userControl;
			}
            
			public void buttonClicked()
			{
				resetVariable.paramValue = 1;
			}

			protected override void enableChanged(object sender, EventArgs args)
			{
				// The parameter is created on the first enable and kept after a disable.
				if (enableControlVariable.paramValue > 0 && resetVariable == null) {
					ParameterMaker pmaker = ParameterMaker.sGet();
					resetVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, uniqueId, ParameterType.integer);
				}
				base.enableChanged(sender, args);
			}
		}

		/// <summary>
		/// Uses three parameters: the id for the current value, "reset" plus the capitalised id for
		/// values set by the user, and the id plus "Running" for the run state.
		/// </summary>
		public class CountdownController : MixedController
		{
			private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
			protected ParameterVariableInteger writeVariable;
			protected ParameterVariableInteger readVariable;
			protected ParameterVariableInteger runningVariable;

			protected PropertyChangedEventHandler readVarEventHandler;
			protected PropertyChangedEventHandler runningVarEventHandler;

			public CountdownController(string _guiName, string baseName, INetClient _netClient, ControlBaseInfo _owner, LleapEventHubHandlerService lleapEventHubHandlerService)
				: base(baseName, _netClient, _owner)
			{

				ParameterMaker pmaker = ParameterMaker.sGet();
                enableControlVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, baseName + "ShowCountdown", ParameterType.integer);
                readVarEventHandler = new PropertyChangedEventHandler(readVariableChanged);
                runningVarEventHandler = new PropertyChangedEventHandler(runningVariableChanged);

                readVariable = null;
                writeVariable = null;

                GuiName = _guiName;

                if (enableControlVariable.paramValue > 0)
                {
                    enableChanged(null, null);
                }
                enableChangedEventHandler = new PropertyChangedEventHandler(enableChanged);
                enableControlVariable.AddValueListener(enableChangedEventHandler);
				_lleapEventHubHandlerService = lleapEventHubHandlerService;
			}

			public override UserControl createNewControl()
			{
				userControl = new ModelControlCountdown(GuiName, new CountdownChanged(countdownChanged), new CountdownRunningChanged(countdownRunningChanged), ModelControlContainer.dynamicToolTip);

				((ModelControlCountdown)userControl).removeOldButton();
                
				// Syncs the new control with the server's current value and run state.
				readVariableChanged(null, null);
				runningVariableChanged(null, null);
				return userControl;
			}

			public void countdownChanged(int newValue)
			{
				writeVariable.paramValue = newValue;
			}

			public void countdownRunningChanged(bool running)
			{
				// true is sent as 1 and false as 0.
				int state = 0;
				if (running) {
					state = 1;
				}
				runningVariable.paramValue = state;
			}

			protected void readVariableChanged(object sender, EventArgs args)
			{
				if (userControl != null) {
					int value = readVariable.paramValue;
					((ModelControlCountdown)userControl).newValue(value);
				}
			}


			protected void runningVariableChanged(object sender, EventArgs args)
			{
				if (userControl != null) {
					// Any positive value means running.
					bool value = (runningVariable.paramValue > 0) ? true : false;
					((ModelControlCountdown)userControl).newRunState(value);
				}
			}

			protected override void enableChanged(object sender, EventArgs args)
			{
				// All three parameters are created once; the two listeners are added on enable and
				// removed on disable.
				if (enableControlVariable.paramValue > 0) {
					ParameterMaker pmaker = ParameterMaker.sGet();
					if (readVariable == null) {
						readVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, uniqueId, ParameterType.integer);
					}
					if (writeVariable == null) {
						string resetName = uniqueId;
						resetName = Char.ToUpper(resetName[0]) + resetName.Substring(1);
						writeVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, "reset" +
						resetName, ParameterType.integer);
					}
					if (runningVariable == null) {
						runningVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, uniqueId + "Running", ParameterType.integer);
					}
					readVariable.AddValueListener(readVarEventHandler);
					runningVariable.AddValueListener(runningVarEventHandler);
				} else {
					if (readVariable != null) {
						readVariable.RemoveValueListener(readVarEventHandler);
					}
					if (runningVariable != null) {
						runningVariable.RemoveValueListener(runningVarEventHandler);
					}
				}

				base.enableChanged(sender, args);

				// Refreshed after the base call, so a control just created by the container shows
				// the server's current state.
				if (enableControlVariable.paramValue > 0) {
					readVariableChanged(null, null);
					runningVariableChanged(null, null);
				}
			}
		}

		/// <summary>
		/// Reads an integer count from the parameter named by the id and writes user changes to
		/// "reset" plus the capitalised id.
		/// </summary>
		public class CounterController : MixedController
		{
			private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
			protected ParameterVariableInteger writeVariable;
			protected ParameterVariableInteger readVariable;

			protected PropertyChangedEventHandler readVarEventHandler;

			public CounterController(string _guiName, string baseName, INetClient _netClient, ControlBaseInfo _owner, LleapEventHubHandlerService lleapEventHubHandlerService)
				: base(baseName, _netClient, _owner)
			{
				ParameterMaker pmaker = ParameterMaker.sGet();
                enableControlVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, baseName + "ShowCounter", ParameterType.integer);
				readVarEventHandler = new PropertyChangedEventHandler(readVariableChanged);

				readVariable = null;
				writeVariable = null;

				GuiName = _guiName;

				if (enableControlVariable.paramValue > 0) {
					enableChanged(null, null);
				}
				enableChangedEventHandler = new PropertyChangedEventHandler(enableChanged);
				enableControlVariable.AddValueListener(enableChangedEventHandler);
				_lleapEventHubHandlerService = lleapEventHubHandlerService;
			}

			public override UserControl createNewControl()
			{
				userControl = new ModelControlCounter(GuiName, new CounterChanged(counterChanged));

				readVariableChanged(null, null);
				return userControl;
			}

			public void counterChanged(int newValue)
			{
				// Sends the user's value to the server through the write parameter.
				writeVariable.paramValue = newValue;
			}

			protected void readVariableChanged(object sender, EventArgs args)
			{
				if (userControl != null) {
					int value = readVariable.paramValue;
					((ModelControlCounter)userControl).newValue(value);
				}
			}

			protected override void enableChanged(object sender, EventArgs args)
			{
				// Same lazy creation and listener handling as the slider.
				if (enableControlVariable.paramValue > 0) {
					ParameterMaker pmaker = ParameterMaker.sGet();
					if (readVariable == null) {
						readVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, uniqueId, ParameterType.integer);
					}
					if (writeVariable == null) {
						string resetName = uniqueId;
						resetName = Char.ToUpper(resetName[0]) + resetName.Substring(1);
						writeVariable = (ParameterVariableInteger)pmaker.createServerMirrorParameter(ParameterListName, "reset" +
						resetName, ParameterType.integer);
					}
					readVariable.AddValueListener(readVarEventHandler);
				} else if (readVariable != null) {
					readVariable.RemoveValueListener(readVarEventHandler);
				}

				base.enableChanged(sender, args);

				// Refreshed after the base call so the newly created counter shows the current
				// value.
				if (enableControlVariable.paramValue > 0) {
					readVariableChanged(null, null);
				}
			}
		}

		#endregion
	}
}
