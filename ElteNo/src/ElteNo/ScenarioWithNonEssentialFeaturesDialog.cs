/*
 * Warns that a scenario uses features the manikin lacks and lets the user turn the warning off
 * through a per-user registry value. A caller fills the list with init, then calls showMeModal,
 * which consults the registry through showThisDialog and returns OK at once when the warning is
 * turned off. Ticking the checkbox before pressing OK stores "False", which turns the warning off
 * for later runs.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.Win32;

namespace ElteNo
{
	//============================================================
	public partial class ScenarioWithNonEssentialFeaturesDialog : Form
	{
		//-----------------------------------------------------------
		private string			uniqueName	= "ShowNonEssentialFeaturesInScenarioWarningDialog";
		/// <summary>
		/// The key path is built from CommonStyles.registryName; the value inside it is named by
		/// uniqueName.
		/// </summary>
		private string			regKeyName	= CommonStyles.registryName
												  + "\\" + "ShowNonEssentialFeaturesInScenarioWarningDialog";

		//-----------------------------------------------------------
		public ScenarioWithNonEssentialFeaturesDialog()
		{
			InitializeComponent();

			System.Drawing.Bitmap bmp = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Warning.Handle);

			warningIcon.Image = bmp;
		}

		//-----------------------------------------------------------
		public void init(bool autoPatient, bool bleeding, bool convulsions, bool fluids, bool eyesPupils, bool compliance, bool fourPosResistance)
		{
			// Each true flag appends one entry in this fixed order; the list is not cleared first.
			if (bleeding)
				featuresInUseListBox.Items.Add("Bleeding");

			if (convulsions)
				featuresInUseListBox.Items.Add("Convulsions");

			if (fluids)
				featuresInUseListBox.Items.Add("Fluids");

			if (eyesPupils)
				featuresInUseListBox.Items.Add("Eye pupils");

			if (compliance)
				featuresInUseListBox.Items.Add("Compliance");

			if (fourPosResistance)
				featuresInUseListBox.Items.Add("Intermediate airway resistance options");
		}

		//-----------------------------------------------------------
		DialogResult returnValue;
		public DialogResult showMeModal(Form parent)
		{
			if (!showThisDialog())
				return DialogResult.OK;

			ShowDialog(parent);

			// returnValue is set only by OKButton_Click; if the dialog closes any other way it
			// keeps its default, DialogResult.None.
			return returnValue;
		}

		public bool showThisDialog()
		{
			object	regKeyValue = null;

			try
			{
				// CreateSubKey also creates the key when it is missing, and the "notSetYet"
				// default makes a first run fall through to showing the dialog.
				myRegKey = Registry.CurrentUser.CreateSubKey(regKeyName);

				regKeyValue = myRegKey.GetValue(uniqueName, "notSetYet");

				myRegKey.Close();
			}
			catch (Exception e)
			{
				NetDataLib.ClientWarningManager.get().reportException(e, "ScenarioWithNonEssentialFeaturesDialog.showThisDialog: " + e.Message);

				// A registry failure is reported and the warning is still shown.
				return true;
			}

			// The lowercase comparison matches bool.ToString output ("True"/"False") written by
			// setRegKey; any other stored text shows the dialog.
			if (regKeyValue.ToString().ToLower() == "true")
				return true;

			if (regKeyValue.ToString().ToLower() == "false")
				return false;

			return true;
		}

		RegistryKey	myRegKey;

		private void setRegKey(bool newValue)
		{
			try
			{
				myRegKey = Registry.CurrentUser.CreateSubKey(regKeyName);

				myRegKey.SetValue(uniqueName, newValue.ToString());

				myRegKey.Close();
			}
			catch (Exception e)
			{
				NetDataLib.ClientWarningManager.get().reportException(e, "ScenarioWithNonEssentialFeaturesDialog.setRegKey: " + e.Message);
			}
		}

		//-----------------------------------------------------------
		private void OKButton_Click(object sender, EventArgs e)
		{
			// With the box unticked the registry is left as it is, so the warning keeps appearing.
			if (myCheckBox.Checked)
				setRegKey(false);

			returnValue = DialogResult.OK;

			Hide();
		}
	}
}
