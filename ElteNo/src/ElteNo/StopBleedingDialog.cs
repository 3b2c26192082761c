/*
 * A dialog that lets a user pick the method used to stop an upper or lower bleeding and set the
 * resulting rate, writing both to mirrored server parameters. setupParameters must run before
 * setLocation or any button handler, because it creates every parameter those methods read.
 * setLocation then fills the slider and preselects a radio button from whichever stopped-event
 * flag is already true. The automatic-mode parameter picks between two stores: in auto mode a
 * per-site double rate, shown divided by 60 as ml/min, and otherwise an integer percent for the
 * upper or lower port. Register writes the rate and raises a stopped flag, and Remove writes the
 * rate and lowers it, while bleedingSiteChangedCallback runs on parameter changes to show or hide
 * the two menu items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.Forms;
using Lleap.EventHub.Handler.Services;
using ObsaVex;
using NetParamLibCS;
using NetClientLib;
using NetDataLib;

namespace ElteNo
{
	public class StopBleedingDialog : LleapBaseForm
	{
		/// <summary>
		/// Looked up once when the class is first used; every mirror parameter below is created in
		/// this list.
		/// </summary>
		private  static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");

		/// <summary>
		/// Starts as UPPER (value 0) and is changed only by setLocation; it selects the row of both
		/// event-name tables and which port or slot is read and written.
		/// </summary>
		private BleedingLocation mLocation = 0;
		/// <summary>
		/// Read by every rate read, rate write and visibility check, and null until setupParameters
		/// assigns it.
		/// </summary>
		private ParameterDocEventBool mAutoMode;

		/// <summary>
		/// Percent rates used outside auto mode; the slider range is fixed to 0..100 for them.
		/// </summary>
		private ParameterDocValue<int> mLowerBleedingPort;
		private ParameterDocValue<int> mUpperBleedingPort;

		// Component variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label resultingBleedingRateLabel;
		private System.Windows.Forms.Label selectMethodLabel;
		private System.Windows.Forms.Panel sliderPanel;
		private System.Windows.Forms.Panel sliderInnerPanel;
		private SAPSslider bleedingSlider;
		private System.Windows.Forms.RadioButton dressingButton;
		private System.Windows.Forms.Label dressingLabel;
		private System.Windows.Forms.Label directPressureLabel;
		private System.Windows.Forms.RadioButton directPressureButton;
		private System.Windows.Forms.Label pliersLabel;
		private System.Windows.Forms.RadioButton pliersButton;
		private System.Windows.Forms.Label tourniquetLabel;
		private System.Windows.Forms.RadioButton tourniquetButton;
		private System.Windows.Forms.TextBox bleedingTextBox;
		private System.Windows.Forms.Label unitLabel;
		private System.Windows.Forms.Button registerButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.ToolTip bleedingToolTips;

		// Connect the slider with the textbox
		private void bleedingSlider_ValueChanged(object sender, ScrollEventArgs e)
		{
			// The comparison stops the update from echoing back through
			// bleedingTextBox_TextChanged, which would otherwise set the slider again.
			if (!bleedingTextBox.Text.Equals(e.NewValue.ToString()))
			{
				bleedingTextBox.Text = e.NewValue.ToString();
			}
		}

		private void bleedingTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Same guard in the other direction; Int32.Parse throws on text such as "" or
				// "12a", and the exception is only traced, so the slider keeps its previous value.
				if (!bleedingSlider.Value.ToString().Equals(bleedingTextBox.Text))
				{
					bleedingSlider.Value = Int32.Parse(bleedingTextBox.Text);
				}
			}
			catch (Exception)
			{
				ClientWarningManager.get().reportTrace("StopBleedingDialog.bleedingTextBox_TextChanged");
			}
		}

		public enum DressingType { NONE, DRESSING, BANDAGE, PRESSURE };
		/// <summary>
		/// Values of the site parameters are cast to this, so the numbering none = 0, lowerPort =
		/// 1, upperPort = 2 must match what the server sends.
		/// </summary>
		public enum BleedingSite { none, lowerPort, upperPort };
		public enum BleedingLocation { UPPER, LOWER };
		/// <summary>
		/// The numeric values index the columns of both event-name tables, so the order must match
		/// them; for example PLIERS (3) with LOWER (1) selects "Stopped lower bleeding with
		/// pliers/forceps".
		/// </summary>
		public enum TreatmentSelection { NONE, DRESSING, PRESSURE, PLIERS, TOURNIQUET };

		/// <summary>
		/// Entry 0 is a placeholder that is skipped when parameters are created; every other name
		/// ends in "Result", and stripping it gives the setter name, e.g. "femurBleedingRateResult"
		/// becomes "femurBleedingRate".
		/// </summary>
		private string[] mBleedingVariableNames = { "none", "footBleedingRateResult", "lowerLegBleedingRateResult", "femurBleedingRateResult", "pelvisBleedingRateResult", "handBleedingRateResult",
		"upperArmBleedingRateResult", "lowerArmBleedingRateResult", "headBleedingRateResult", "neckBleedingRateResult", "thoraxBleedingRateResult", "abdomenBleedingRateResult"};

		/// <summary>
		/// BleedingRateDependencies compares a setter's Name against these lists, so only the
		/// listed setters can be written in auto mode for each location.
		/// </summary>
		private string[] mUpperBleedingDependencies = { "handBleedingRate", "lowerArmBleedingRate", "upperArmBleedingRate", "headBleedingRate", "neckBleedingRate", "thoraxBleedingRate", "thoraxBleedingType" };
		private string[] mLowerBleedingDependencies = { "footBleedingRate", "lowerLegBleedingRate", "femurBleedingRate" };

		/// <summary>
		/// The strings serve both as parameter names and as translation keys; column 0 is never
		/// created as a parameter.
		/// </summary>
		private string[][] mBleedingStoppedEventNames =  {
			new string[] { "none", "Stopped upper bleeding with dressing", "Stopped upper bleeding with direct pressure", "Stopped upper bleeding with pliers/forceps", "Stopped upper bleeding with tourniquet"},
			new string[] { "none", "Stopped lower bleeding with dressing", "Stopped lower bleeding with direct pressure", "Stopped lower bleeding with pliers/forceps", "Stopped lower bleeding with tourniquet"}
		};
		
		/// <summary>
		/// Same layout as the table above; these names are only handed to logEvent.
		/// </summary>
		private string[][] mOldUserConventionEventNames =  {
			new string[] { "none", "StopUpperBleedingDressing", "StopUpperBleedingDirectPressure", "StopUpperBleedingPliers", "StopUpperBleedingTourniquet"},
			new string[] { "none", "StopLowerBleedingDressing", "StopLowerBleedingDirectPressure", "StopLowerBleedingPliers", "StopLowerBleedingTourniquet"}
		};

		/// <summary>
		/// One boolean per location and method, keyed by the strings of mBleedingStoppedEventNames;
		/// registerTreatment sets it, removeButton_Click clears it and getSelectedTreatment reads
		/// it.
		/// </summary>
		private Dictionary<string, ParameterDocEventBool> mBleedingStoppedVariables = new Dictionary<string, ParameterDocEventBool>();

		/// <summary>
		/// Two slots paired by index: mSetBleedingSite[i] says which port slot i feeds, and
		/// mSetBleedingVariable[i] names that slot's result variable.
		/// </summary>
		private ParameterVariableEnum[] mSetBleedingSite = new ParameterVariableEnum[2];
		private ParameterVariableEnum[] mSetBleedingVariable = new ParameterVariableEnum[2];

		private Dictionary<string, ParameterVariableDouble> mBleedingVariableList = new Dictionary<string, ParameterVariableDouble>();
		/// <summary>
		/// Keyed by setter name, i.e. the result name without "Result"; auto mode reads its range
		/// from and writes its rate to these.
		/// </summary>
		private Dictionary<string, ParameterVariableDouble> mBleedingVariableListSetters = new Dictionary<string, ParameterVariableDouble>();

		private SAPSToolStripMenuItem mUpperArmMenuItem, mLowerLegMenuItem;


		/// <summary>
		/// InitializeComponent must come first, because the translation and default steps assign to
		/// the controls it creates; no parameters exist yet at this point.
		/// </summary>
		public StopBleedingDialog(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService ) :base(lleapEventHubHandlerService)
		{
			InitializeComponent();
			performTranslation();
			setDefaultValues();

			// Set tooltips
			bleedingToolTips.SetToolTip(this.registerButton, CultureConverter.translate("Register method and bleeding rate."));
			bleedingToolTips.SetToolTip(this.removeButton, CultureConverter.translate("Remove method and register new bleeding rate."));

			// Register dialog for LEBAS
			this.GenericEventRegister(this.dressingButton,
				new Control[] { this.directPressureButton, this.pliersButton, this.tourniquetButton, this.bleedingTextBox, this.registerButton, cancelButton, removeButton });
		}

		/// <summary>
		/// Resets both slider and text box to 0; the guards in the two change handlers keep them
		/// from updating each other again.
		/// </summary>
		public void setDefaultValues()
		{
			bleedingSlider.Value = 0;
			this.bleedingTextBox.Text = "0";
		}

		public void performTranslation()
		{
			this.Text = CultureConverter.translate("Stop bleeding");
			this.resultingBleedingRateLabel.Text = CultureConverter.translate("Resulting bleeding rate");
			this.selectMethodLabel.Text = CultureConverter.translate("Select method");
			this.dressingLabel.Text = CultureConverter.translate("Dressing");
			this.directPressureLabel.Text = CultureConverter.translate("Direct pressure");
			this.pliersLabel.Text = CultureConverter.translate("Pliers/forceps");
			this.tourniquetLabel.Text = CultureConverter.translate("Tourniquet");
			this.cancelButton.Text = CultureConverter.translate("Cancel");
			this.registerButton.Text = CultureConverter.translate("Register");
			this.removeButton.Text = CultureConverter.translate("Remove");
		}

		/// <summary>
		/// Either menu item may be null and is then simply left out of all later visibility
		/// updates.
		/// </summary>
		public void setupParameters(SAPSToolStripMenuItem aUpperMenuItem, SAPSToolStripMenuItem aLowerMenuItem)
		{
			mUpperArmMenuItem = aUpperMenuItem;
			if (mUpperArmMenuItem != null)
			{
				mUpperArmMenuItem.VisibleChanged += new EventHandler(BleedingMenuItem_VisibleChanged);
			}

			mLowerLegMenuItem = aLowerMenuItem;
			if (mLowerLegMenuItem != null)
			{
				mLowerLegMenuItem.VisibleChanged += new EventHandler(BleedingMenuItem_VisibleChanged);
			}

			// The site, variable, result and setter parameters all share one listener, so a change
			// to any of them recomputes both menu items.
			mSetBleedingSite[0] = (ParameterVariableEnum)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "setBleedingSite1", ParameterType.regular);
			mSetBleedingSite[0].AddValueListener(bleedingSiteChangedCallback);
			mSetBleedingSite[1] = (ParameterVariableEnum)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "setBleedingSite2", ParameterType.regular);
			mSetBleedingSite[1].AddValueListener(bleedingSiteChangedCallback);

			mSetBleedingVariable[0] = (ParameterVariableEnum)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "setBleedingVariable1", ParameterType.regular);
			mSetBleedingVariable[0].AddValueListener(bleedingSiteChangedCallback);
			mSetBleedingVariable[1] = (ParameterVariableEnum)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "setBleedingVariable2", ParameterType.regular);
			mSetBleedingVariable[1].AddValueListener(bleedingSiteChangedCallback);

			// Creates one mirror per result name, skipping the "none" placeholder.
			foreach (string pBleedingVariableName in mBleedingVariableNames)
			{
				if (pBleedingVariableName != "none")
				{
					mBleedingVariableList[pBleedingVariableName] = (ParameterVariableDouble)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, pBleedingVariableName, ParameterType.regular);
					mBleedingVariableList[pBleedingVariableName].AddValueListener(bleedingSiteChangedCallback);
				}
			}

			// Second pass over the same names, this time creating the setter parameters that auto
			// mode writes to.
			foreach (string pBleedingVariableName in mBleedingVariableNames)
			{
				if (pBleedingVariableName != "none")
				{
					string pBleedingSetterVariableName = getBleedingSetterVariableNameFromVariableName(pBleedingVariableName);
					mBleedingVariableListSetters[pBleedingSetterVariableName] = (ParameterVariableDouble)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, pBleedingSetterVariableName, ParameterType.regular);
					mBleedingVariableListSetters[pBleedingSetterVariableName].AddValueListener(bleedingSiteChangedCallback);
				}
			}

			mLowerBleedingPort = (ParameterDocValue<int>)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Zalrevel.Response.Bleeding.LowerPortRate_Percent", ParameterType.important);
			mUpperBleedingPort = (ParameterDocValue<int>)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Zalrevel.Response.Bleeding.UpperPortRate_Percent", ParameterType.important);
			mLowerBleedingPort.AddValueListener(bleedingSiteChangedCallback);
			mUpperBleedingPort.AddValueListener(bleedingSiteChangedCallback);

			// No listener is attached to this parameter, so a change of mode alone does not run
			// bleedingSiteChangedCallback.
			mAutoMode = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Enable automatic mode", ParameterType.important);

			// Each event is wrapped in its own try, so one failure does not stop the rest; a name
			// that failed stays out of mBleedingStoppedVariables, and a later lookup of it throws
			// KeyNotFoundException.
			foreach (string[] lPerBleedingStoppedEventNames in mBleedingStoppedEventNames)
			{
				foreach (string pBleedingStoppedEventName in lPerBleedingStoppedEventNames)
				{
					try
					{
						if (pBleedingStoppedEventName != "none")
						{
							mBleedingStoppedVariables[pBleedingStoppedEventName] = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, pBleedingStoppedEventName, ParameterType.important);
						}
					}
					catch (Exception e)
					{
						ClientWarningManager.get().reportException(e, "StopBleedingDialog.setupParameters");
					}
				}
			}
			// Sets the initial visibility of the menu items now that all parameters exist; the
			// callback ignores its arguments.
			bleedingSiteChangedCallback(null, null);
		}

		/// <summary>
		/// mLocation is assigned first, because setupSlider and getSelectedTreatment both depend on
		/// it.
		/// </summary>
		public void setLocation(BleedingLocation aLocation)
		{
			mLocation = aLocation;
			setupSlider();
			dressingButton.Checked = false;
			directPressureButton.Checked = false;
			pliersButton.Checked = false;
			tourniquetButton.Checked = false;
			switch (getSelectedTreatment())
			{
				case TreatmentSelection.DRESSING:
					dressingButton.Checked = true;
					break;
				case TreatmentSelection.PLIERS:
					pliersButton.Checked = true;
					break;
				case TreatmentSelection.PRESSURE:
					directPressureButton.Checked = true;
					break;
				case TreatmentSelection.TOURNIQUET:
					tourniquetButton.Checked = true;
					break;
				// With no stored method there is nothing to remove, so the Remove button is
				// hidden, Dressing is preselected and the return skips the line that shows Remove
				// again.
				case TreatmentSelection.NONE:
					removeButton.Visible = false;
					dressingButton.Checked = true;
					return;
			}
			removeButton.Visible = true;
		}
		public bool getIsSiteUpper(BleedingSite site)
		{ return (site == BleedingSite.upperPort); }

		public bool getIsSiteLower(BleedingSite site)
		{ return (site == BleedingSite.lowerPort); }

		/// <summary>
		/// True when either slot is at the upper port.
		/// </summary>
		public bool getAutoModeIsUpperOpen()
		{
			return getIsSiteUpper((BleedingSite)mSetBleedingSite[0].paramValue) || getIsSiteUpper((BleedingSite)mSetBleedingSite[1].paramValue);
		}

		public bool getAutoModeIsLowerOpen()
		{
			return getIsSiteLower((BleedingSite)mSetBleedingSite[0].paramValue) || getIsSiteLower((BleedingSite)mSetBleedingSite[1].paramValue);
		}

		public ParameterDocValue<int> getInstruModeUpperBleedingVariable()
		{
			return mUpperBleedingPort;
		}

		public ParameterDocValue<int> getInstruModeLowerBleedingVariable()
		{
			return mLowerBleedingPort;
		}

		/// <summary>
		/// Scans slot 0 and then slot 1 and returns the string form of the variable parameter in
		/// the first slot whose site is upper; returns "" when neither slot is upper.
		/// </summary>
		public String getUpperBleedingVariableName()
		{
			int index = 0;
			foreach (ParameterVariableEnum pSiteParameter in mSetBleedingSite)
			{
				if (getIsSiteUpper((BleedingSite)pSiteParameter.paramValue))
				{
					return mSetBleedingVariable[index].ToString();
				}
				index++;
			}
			return "";
		}

		public String getLowerBleedingVariableName()
		{
			int index = 0;
			foreach (ParameterVariableEnum pSiteParameter in mSetBleedingSite)
			{
				if (getIsSiteLower((BleedingSite)pSiteParameter.paramValue))
				{
					return mSetBleedingVariable[index].ToString();
				}
				index++;
			}
			return "";
		}

		/// <summary>
		/// Each menu item gets its own try, so an exception while handling the upper item still
		/// lets the lower item be updated.
		/// </summary>
		private void bleedingSiteChangedCallback(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			try
			{
				if (mUpperArmMenuItem != null)
				{
					// In auto mode the item is hidden only when no variable name is found and no
					// slot is open at that port; otherwise the port percent decides it, so 0 hides
					// the item and 25 shows it.
					if (mAutoMode.paramValue)
					{
						if (getUpperBleedingVariableName().Equals("") && !getAutoModeIsUpperOpen())
						{
							mUpperArmMenuItem.Visible = false;
						}
						else
						{
							mUpperArmMenuItem.Visible = true;
						}
					}
					else
					{
						if (getInstruModeUpperBleedingVariable().paramValue <= 0)
						{
							mUpperArmMenuItem.Visible = false;
						}
						else
						{
							mUpperArmMenuItem.Visible = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				ClientWarningManager.get().reportException(e, "StopBleedingDialog.bleedingSiteChangedCallback");
			}

			try
			{
				if (mLowerLegMenuItem != null)
				{
					if (mAutoMode.paramValue)
					{
						if (getLowerBleedingVariableName().Equals("") && !getAutoModeIsLowerOpen())
						{
							mLowerLegMenuItem.Visible = false;
						}
						else
						{
							mLowerLegMenuItem.Visible = true;
						}
					}
					else
					{
						if (getInstruModeLowerBleedingVariable().paramValue <= 0)
						{
							mLowerLegMenuItem.Visible = false;
						}
						else
						{
							mLowerLegMenuItem.Visible = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				ClientWarningManager.get().reportException(e, "StopBleedingDialog.bleedingSiteChangedCallback");
			}
		}

		/// <summary>
		/// Reapplies the computed visibility whenever something changes either menu item's Visible
		/// property.
		/// </summary>
		private void BleedingMenuItem_VisibleChanged(object sender, EventArgs e)
		{
			bleedingSiteChangedCallback(null, null);
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// register runs before DialogResult is set, so the parameters are written while the dialog
		/// is still open.
		/// </summary>
		private void registerButton_Click(object sender, EventArgs e)
		{
			register();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Writes the current slider value as the new rate, then clears all radio buttons and
		/// lowers the stored flag for the method that getSelectedTreatment reports.
		/// </summary>
		private void removeButton_Click(object sender, EventArgs e)
		{
			// Stop bleeding
			registerBleeding(bleedingSlider.Value);

			// Add event to event log
			TreatmentSelection treatment = getSelectedTreatment();
			dressingButton.Checked = false;
			directPressureButton.Checked = false;
			pliersButton.Checked = false;
			tourniquetButton.Checked = false;
			if (treatment != TreatmentSelection.NONE)
			{
				// Row from the location and column from the treatment, e.g. UPPER with TOURNIQUET
				// gives "Stopped upper bleeding with tourniquet".
				string pEventName = mBleedingStoppedEventNames[(int)mLocation][(int)treatment];

				// Disable parameter for older browsers, to make sure that they listen when next user mark the same method for stopping the bleeding
				mBleedingStoppedVariables[pEventName].paramValue = false;

				// Builds the translated method key followed by a translated " removed", e.g. the
				// translation of "StopLowerBleedingPliers" followed by " removed".
				string text = " " + CultureConverter.translate("removed");
				switch (treatment)
				{
					case TreatmentSelection.DRESSING:
						if (mLocation == BleedingLocation.UPPER)
						{
							text = CultureConverter.translate("StopUpperBleedingDressing") + text;
						}
						else
						{
							text = CultureConverter.translate("StopLowerBleedingDressing") + text;
						}
						break;
					case TreatmentSelection.PRESSURE:
						if (mLocation == BleedingLocation.UPPER)
						{
							text = CultureConverter.translate("StopUpperBleedingDirectPressure") + text;
						}
						else
						{
							text = CultureConverter.translate("StopLowerBleedingDirectPressure") + text;
						}
						break;
					case TreatmentSelection.PLIERS:
						if (mLocation == BleedingLocation.UPPER)
						{
							text = CultureConverter.translate("StopUpperBleedingPliers") + text;
						}
						else
						{
							text = CultureConverter.translate("StopLowerBleedingPliers") + text;
						}
						break;
					case TreatmentSelection.TOURNIQUET:
						if (mLocation == BleedingLocation.UPPER)
						{
							text = CultureConverter.translate("StopUpperBleedingTourniquet") + text;
						}
						else
						{
							text = CultureConverter.translate("StopLowerBleedingTourniquet") + text;
						}
						break;
				}
			}
			DialogResult = DialogResult.OK;
		}

		private void logEvent(string oldConventionEventName, string eventString, string text)
		{
		}

		/// <summary>
		/// The rate is written first; after that at most one method is flagged, checked in the
		/// order dressing, pressure, pliers, tourniquet, and with no button checked only the rate
		/// is written.
		/// </summary>
		private void register()
		{
			registerBleeding(bleedingSlider.Value);
			if (dressingButton.Checked)
			{
				registerTreatment(TreatmentSelection.DRESSING);
			}
			else if (directPressureButton.Checked)
			{
				registerTreatment(TreatmentSelection.PRESSURE);
			}
			else if (pliersButton.Checked)
			{
				registerTreatment(TreatmentSelection.PLIERS);
			}
			else if (tourniquetButton.Checked)
			{
				registerTreatment(TreatmentSelection.TOURNIQUET);
			}
		}

		/// <summary>
		/// Cuts the name at the last "Result"; a name without it gives index -1, so Substring
		/// throws, which getAutoBleedingParam catches and reports.
		/// </summary>
		private string getBleedingSetterVariableNameFromVariableName(string varName)
		{
			int index = varName.LastIndexOf("Result");
			return varName.Substring(0, index);
		}

		/// <summary>
		/// Returns null when auto mode is off, when no slot serves the current location, when the
		/// stripped name is not a known setter (the KeyNotFoundException is caught) or when the
		/// setter is not listed for the location; for example, a lower slot holding
		/// "femurBleedingRateResult" gives "femurBleedingRate", which is in the lower list and is
		/// returned.
		/// </summary>
		private ParameterVariableDouble getAutoBleedingParam()
		{
			if (mAutoMode.paramValue)
			{
				string upperOrLowerString = "";
				if (mLocation == BleedingLocation.UPPER)
				{
					upperOrLowerString = getUpperBleedingVariableName();
				}
				else
				{
					upperOrLowerString = getLowerBleedingVariableName();
				}

				if (!upperOrLowerString.Equals(""))
				{
					try
					{
						upperOrLowerString = getBleedingSetterVariableNameFromVariableName(upperOrLowerString);
						ParameterVariableDouble param = mBleedingVariableListSetters[upperOrLowerString];
						if (BleedingRateDependencies(param)) return param;
					}
					catch (Exception e)
					{
						string s = "Exception: " + upperOrLowerString + " was not identified as a proper bleeding variable in StopBleedingDialog.getAutoBleedingParam()";
						ClientWarningManager.get().reportException(e, s);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// In auto mode the model values are divided by 60 and rounded with Math.Round's default
		/// to-even rule, so a MaxRange of 6000 gives 100 and a value of 150 gives 2.5, which rounds
		/// to 2.
		/// </summary>
		private void setupSlider()
		{
			if (mAutoMode.paramValue)
			{
				unitLabel.Text = "ml/min";
				ParameterVariableDouble param = getAutoBleedingParam();
				if (param != null)
				{
					// Minimum and Maximum are set before Value, so the value is placed inside the
					// new range.
					bleedingSlider.Minimum = (int)Math.Round(((param.MinRange / 60)));
					bleedingSlider.Maximum = (int)Math.Round(((param.MaxRange / 60)));
					bleedingSlider.Value = (int)Math.Round(((param.paramValue / 60)));
					bleedingTextBox.Text = bleedingSlider.Value.ToString();
				}
				else
				{
					// The unit label has already changed to ml/min here, while the slider keeps
					// its previous range and value.
					ClientWarningManager.get().reportError("StopBleedingDialog.setupSlider: did not find model variable");
				}
			}
			else
			{
				unitLabel.Text = "%";
				bleedingSlider.Minimum = 0;
				bleedingSlider.Maximum = 100;
				ParameterDocValue<int> param = null;
				if (mLocation == BleedingLocation.UPPER)
				{
					param = getInstruModeUpperBleedingVariable();
				}
				else
				{
					param = getInstruModeLowerBleedingVariable();
				}
				// Any exception from reading the port parameter or setting the slider is reported,
				// and the slider keeps its previous value.
				try
				{
					bleedingSlider.Value = param.paramValue;
					bleedingTextBox.Text = bleedingSlider.Value.ToString();
				}
				catch (Exception e)
				{
					ClientWarningManager.get().reportException(e, "StopBleedingDialog.setupSlider: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Reverses setupSlider's scaling: in auto mode the rate is multiplied by 60, so 26 is
		/// stored as 1560, which means a model value of 1530 shown as 26 and registered unchanged
		/// comes back as 1560.
		/// </summary>
		private void registerBleeding(int rate)
		{
			if (mAutoMode.paramValue)
			{
				ParameterVariableDouble param = getAutoBleedingParam(); // NOTE: We set the stop bleeding to the same variables as the amount (?)
				if (param != null)
				{
					// With no matching auto parameter nothing is written, and the dialog still
					// closes normally.
					param.paramValue = (double)(rate * 60);
				}
			}
			else
			{
				ParameterDocValue<int> param = null;
				if (mLocation == BleedingLocation.UPPER)
				{
					param = getInstruModeUpperBleedingVariable();
				}
				else
				{
					param = getInstruModeLowerBleedingVariable();
				}
				try
				{
					// Outside auto mode the slider value is stored as the port percent without any
					// conversion.
					param.paramValue = rate;
				}
				catch (Exception e)
				{
					ClientWarningManager.get().reportException(e, "StopBleedingDialog.registerBleeding: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Matches the setter's Name against the list for mLocation only; setters that appear in
		/// neither list, such as those built from the pelvis or abdomen result names, never match.
		/// </summary>
		private bool BleedingRateDependencies(ParameterVariableDouble param)
		{
			if (mLocation == BleedingLocation.UPPER)
			{
				foreach (string t in mUpperBleedingDependencies)
				{
					if (t == param.Name)
					{
						return true;
					}
				}
			}
			else
			{
				foreach (string t in mLowerBleedingDependencies)
				{
					if (t == param.Name)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Raises the flag for the chosen method; flags already raised for other methods at this
		/// location stay set.
		/// </summary>
		private void registerTreatment(TreatmentSelection treatment)
		{
			string pEventName = mBleedingStoppedEventNames[(int)mLocation][(int)treatment];
			string pOldUserConventionName = mOldUserConventionEventNames[(int)mLocation][(int)treatment];

			// Add event to event log
			mBleedingStoppedVariables[pEventName].paramValue = true;
			logEvent(pOldUserConventionName, pEventName, CultureConverter.translate(pEventName));
		}

		/// <summary>
		/// Walks the enum values in ascending order and skips NONE, so the first raised flag wins;
		/// if both dressing and tourniquet are raised the result is DRESSING, and with none raised
		/// it is NONE (0).
		/// </summary>
		private TreatmentSelection getSelectedTreatment()
		{
			int selectedTreatmentIndex = 0;
			foreach (int i in Enum.GetValues(typeof(TreatmentSelection)))
			{
				if (i != 0)
				{
					string pEventName = mBleedingStoppedEventNames[(int)mLocation][i];

					if (mBleedingStoppedVariables[pEventName].paramValue)
					{
						selectedTreatmentIndex = i;
						break;
					}
				}
			}
			return (TreatmentSelection)selectedTreatmentIndex;
		}

		#region Stuff for when user press Esc at buttons or forms
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Escape sets Cancel and closes the form; the key is then still passed on to the base
			// handling.
			if (keyData == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
				this.Close();
			}

			return base.ProcessDialogKey(keyData);
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip, so disposing it also releases bleedingToolTips.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StopBleedingDialog));
			this.resultingBleedingRateLabel = new System.Windows.Forms.Label();
			this.selectMethodLabel = new System.Windows.Forms.Label();
			this.sliderPanel = new System.Windows.Forms.Panel();
			this.sliderInnerPanel = new System.Windows.Forms.Panel();
			this.bleedingTextBox = new System.Windows.Forms.TextBox();
			this.unitLabel = new System.Windows.Forms.Label();
			this.bleedingSlider = new ElteNo.SAPSslider();
			this.dressingButton = new System.Windows.Forms.RadioButton();
			this.dressingLabel = new System.Windows.Forms.Label();
			this.directPressureLabel = new System.Windows.Forms.Label();
			this.directPressureButton = new System.Windows.Forms.RadioButton();
			this.pliersLabel = new System.Windows.Forms.Label();
			this.pliersButton = new System.Windows.Forms.RadioButton();
			this.tourniquetLabel = new System.Windows.Forms.Label();
			this.tourniquetButton = new System.Windows.Forms.RadioButton();
			this.registerButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.bleedingToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.sliderPanel.SuspendLayout();
			this.sliderInnerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// resultingBleedingRateLabel
			// 
			resources.ApplyResources(this.resultingBleedingRateLabel, "resultingBleedingRateLabel");
			this.resultingBleedingRateLabel.Name = "resultingBleedingRateLabel";
			// 
			// selectMethodLabel
			// 
			resources.ApplyResources(this.selectMethodLabel, "selectMethodLabel");
			this.selectMethodLabel.Name = "selectMethodLabel";
			// 
			// sliderPanel
			// 
			this.sliderPanel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.sliderPanel.Controls.Add(this.sliderInnerPanel);
			resources.ApplyResources(this.sliderPanel, "sliderPanel");
			this.sliderPanel.Name = "sliderPanel";
			// 
			// sliderInnerPanel
			// 
			this.sliderInnerPanel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.sliderInnerPanel.Controls.Add(this.bleedingTextBox);
			this.sliderInnerPanel.Controls.Add(this.unitLabel);
			this.sliderInnerPanel.Controls.Add(this.bleedingSlider);
			resources.ApplyResources(this.sliderInnerPanel, "sliderInnerPanel");
			this.sliderInnerPanel.Name = "sliderInnerPanel";
			// 
			// bleedingTextBox
			// 
			resources.ApplyResources(this.bleedingTextBox, "bleedingTextBox");
			this.bleedingTextBox.Name = "bleedingTextBox";
			this.bleedingTextBox.TextChanged += new System.EventHandler(this.bleedingTextBox_TextChanged);
			// 
			// unitLabel
			// 
			resources.ApplyResources(this.unitLabel, "unitLabel");
			this.unitLabel.Name = "unitLabel";
			// 
			// bleedingSlider
			// 
			this.bleedingSlider.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.bleedingSlider, "bleedingSlider");
			this.bleedingSlider.BarPenColor = System.Drawing.Color.Black;
			this.bleedingSlider.LargeChange = ((uint)(10u));
			this.bleedingSlider.MouseEffects = false;
			this.bleedingSlider.Name = "bleedingSlider";
			this.bleedingSlider.SmallChange = ((uint)(1u));
			this.bleedingSlider.ThumbPenColor = System.Drawing.Color.Black;
			this.bleedingSlider.ThumbSize = 10;
			this.bleedingSlider.ValueChanged += new System.Windows.Forms.ScrollEventHandler(this.bleedingSlider_ValueChanged);
			// 
			// dressingButton
			// 
			resources.ApplyResources(this.dressingButton, "dressingButton");
			this.dressingButton.Name = "dressingButton";
			this.dressingButton.TabStop = true;
			this.dressingButton.UseVisualStyleBackColor = true;
			// 
			// dressingLabel
			// 
			resources.ApplyResources(this.dressingLabel, "dressingLabel");
			this.dressingLabel.Name = "dressingLabel";
			// 
			// directPressureLabel
			// 
			resources.ApplyResources(this.directPressureLabel, "directPressureLabel");
			this.directPressureLabel.Name = "directPressureLabel";
			// 
			// directPressureButton
			// 
			resources.ApplyResources(this.directPressureButton, "directPressureButton");
			this.directPressureButton.Name = "directPressureButton";
			this.directPressureButton.TabStop = true;
			this.directPressureButton.UseVisualStyleBackColor = true;
			// 
			// pliersLabel
			// 
			resources.ApplyResources(this.pliersLabel, "pliersLabel");
			this.pliersLabel.Name = "pliersLabel";
			// 
			// pliersButton
			// 
			resources.ApplyResources(this.pliersButton, "pliersButton");
			this.pliersButton.Name = "pliersButton";
			this.pliersButton.TabStop = true;
			this.pliersButton.UseVisualStyleBackColor = true;
			// 
			// tourniquetLabel
			// 
			resources.ApplyResources(this.tourniquetLabel, "tourniquetLabel");
			this.tourniquetLabel.Name = "tourniquetLabel";
			// 
			// tourniquetButton
			// 
			resources.ApplyResources(this.tourniquetButton, "tourniquetButton");
			this.tourniquetButton.Name = "tourniquetButton";
			this.tourniquetButton.TabStop = true;
			this.tourniquetButton.UseVisualStyleBackColor = true;
			// 
			// registerButton
			// 
			resources.ApplyResources(this.registerButton, "registerButton");
			this.registerButton.Name = "registerButton";
			this.registerButton.UseVisualStyleBackColor = true;
			this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// removeButton
			// 
			resources.ApplyResources(this.removeButton, "removeButton");
			this.removeButton.Name = "removeButton";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// StopBleedingDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.registerButton);
			this.Controls.Add(this.tourniquetLabel);
			this.Controls.Add(this.tourniquetButton);
			this.Controls.Add(this.pliersLabel);
			this.Controls.Add(this.pliersButton);
			this.Controls.Add(this.directPressureLabel);
			this.Controls.Add(this.directPressureButton);
			this.Controls.Add(this.dressingLabel);
			this.Controls.Add(this.dressingButton);
			this.Controls.Add(this.sliderPanel);
			this.Controls.Add(this.selectMethodLabel);
			this.Controls.Add(this.resultingBleedingRateLabel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StopBleedingDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.sliderPanel.ResumeLayout(false);
			this.sliderInnerPanel.ResumeLayout(false);
			this.sliderInnerPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
