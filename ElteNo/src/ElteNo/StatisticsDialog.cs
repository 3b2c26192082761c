/*
 * Shows a dialog of simulator statistics that arrive as an XML string in a mirrored server
 * parameter. The constructor builds the controls, creates that parameter and attaches
 * StatisticsChanged as its value listener. The first time the dialog becomes visible after being
 * closed, the parameter is set to "?" and the group boxes are hidden behind a wait message. When a
 * real value arrives, StatisticsChanged parses each element, stores it in one of two dictionaries
 * and writes formatted text into its label. The old-format checkbox swaps this dialog for an
 * OldStatisticsDialog, and the two hold references to each other so each can reset the other's
 * checkbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using Lleap.Ui.Base.Bases.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
	public partial class StatisticsDialog : LleapBaseForm
	{
		/// <summary>
		/// The order matters: controls must exist before SetupParameters, and the listener is
		/// attached before the checkbox is reset.
		/// </summary>
		public StatisticsDialog(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
		{
			this.InitializeComponent();
			this.SetupParameters();
			this.RequestStatistics();
			base.GenericEventRegister(this.DoneButton, new Control[]
			{
				this.chkbOldFormat
			});
		}

		/// <summary>
		/// Only clears the old-format checkbox. When it is already unchecked, no CheckedChanged
		/// event fires, so no old dialog is opened.
		/// </summary>
		public void RequestStatistics()
		{
			this.chkbOldFormat.Checked = false;
		}

		/// <summary>
		/// Wired to VisibleChanged, so it runs on hide as well as show. isOpen stops the reset from
		/// running again until DoneButton_Click or Escape clears it.
		/// </summary>
		private void StatisticsDialog_Shown(object sender, EventArgs e)
		{
			if (!this.isOpen)
			{
				// StatisticsChanged ignores "?", so this value leaves the labels untouched until a
				// real XML value replaces it.
				this.statisticsDoc.paramValue = "?";
				try
				{
					this.ToggleGroupBoxes(false);
					this.lblWait.Text = "Please wait, processing statistics";
				}
				catch (System.Exception ex)
				{
					ClientWarningManager.get().reportError("Exception occured in StatisticsDialog_Shown(), Exception details:" + ex.Message);
				}
			}
			this.isOpen = true;
		}

		/// <summary>
		/// With enable false, only the groups are hidden; lblWait keeps its state so the caller's
		/// wait text stays visible. With true, the groups are shown and the wait label is cleared
		/// and hidden.
		/// </summary>
		private void ToggleGroupBoxes(bool enable = true)
		{
			if (!enable)
			{
				this.groupManikinData.Visible = false;
				this.grpManikinStat.Visible = false;
				this.grpBattery.Visible = false;
				this.grpComp.Visible = false;
				return;
			}
			this.groupManikinData.Visible = true;
			this.grpManikinStat.Visible = true;
			this.grpBattery.Visible = true;
			this.grpComp.Visible = true;
			this.lblWait.Text = "";
			this.lblWait.Visible = false;
		}

		/// <summary>
		/// The cast assumes the factory returns a string-valued document parameter; any other type
		/// would throw an InvalidCastException here, inside the constructor.
		/// </summary>
		public void SetupParameters()
		{
			this.statisticsDoc = (NetParamLibCS.ParameterDocValue<string>)ParameterMaker.sGet().createServerMirrorParameter(ManikinEventRegistration.ParameterListName, "SAPS_ManikinStatistics", NetParamLibCS.ParameterType.REPORT);
			this.statisticsDoc.AddValueListener(new PropertyChangedEventHandler(this.StatisticsChanged));
		}

		/// <summary>
		/// The "?" and "*" values are placeholders, not XML, so they return before the groups are
		/// revealed or the dictionaries are cleared.
		/// </summary>
		private void StatisticsChanged(object sender, EventArgs args)
		{
			if (this.statisticsDoc.paramValue == "?" || this.statisticsDoc.paramValue == "*")
			{
				return;
			}
			System.IO.StringReader stringReader = null;
			XmlTextReader xmlTextReader = null;
			try
			{
				this.ToggleGroupBoxes(true);
				stringReader = new System.IO.StringReader(this.statisticsDoc.paramValue);
				xmlTextReader = new XmlTextReader(stringReader);
				// A null resolver stops the reader from fetching any external DTD or entity named
				// in the statistics text.
				xmlTextReader.XmlResolver = null;
				// Both dictionaries are rebuilt from scratch on each update, so keys missing from
				// the new XML do not survive.
				this.parameterTexts.Clear();
				this.parameterValues.Clear();
				string parameterName = string.Empty;
				// This first read lands on the first node, such as a declaration or the root
				// element, and the loop's own Read then moves past it, so that node is never
				// handled by the switch.
				xmlTextReader.Read();
				while (xmlTextReader.Read())
				{
					string limit = string.Empty;
					switch (xmlTextReader.NodeType)
					{
					// Trace for <VentNum limit="5">12</VentNum>: the name and limit are taken, the
					// read moves to the text "12", and parameterValues gets VentNum=12 and
					// VentNum.limit=5. lblNOV then shows "12", and the read after the switch must
					// land on the end tag.
					case XmlNodeType.Element:
						parameterName = xmlTextReader.Name;
						limit = xmlTextReader.GetAttribute("limit");
						xmlTextReader.Read();
						// An element with no text, such as a parent or an empty element, is
						// skipped here. The loop's next Read then moves past the node just
						// reached, so that node is not processed by the switch.
						if (xmlTextReader.NodeType != XmlNodeType.Text)
						{
							continue;
						}
						this.FillParameterDictionary(parameterName, xmlTextReader.Value);
						if (limit != null)
						{
							this.FillParameterDictionary(parameterName + ".limit", limit);
						}
						this.FillUIDetails(parameterName, xmlTextReader.Value, limit);
						break;
					// Any node type not listed, such as a comment or CDATA, is reported but
					// parsing carries on.
					default:
						ClientWarningManager.get().reportError("Malformed Statistics XML");
						continue;
					case XmlNodeType.Whitespace:
						continue;
					case XmlNodeType.EndElement:
						continue;
					}
					xmlTextReader.Read();
					if (xmlTextReader.NodeType != XmlNodeType.EndElement)
					{
						ClientWarningManager.get().reportError("Malformed Statistics XML");
					}
				}
				// The checkbox is enabled only after a full parse loop; an exception thrown in the
				// loop skips this line.
				this.chkbOldFormat.Enabled = true;
				try
				{
					// The view model's name overrides the XML ComputerName in the dictionary only;
					// lblCN keeps the XML value. A failure here, such as a null instance, is
					// swallowed so the serial handling still runs.
					this.parameterTexts["ComputerName"] = ElteNoWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance.manikinStatus_ViewModel.SimulatorName;
				}
				catch
				{
				}
				if (this.parameterTexts.ContainsKey("ManikinSerial") && ElteNoWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance != null)
				{
					ElteNoWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance.SetSimulatorSerial(this.parameterTexts["ManikinSerial"]);
				}
				// A numeric serial is stored as a double and turned back into text, so leading
				// zeros are lost: "00123" becomes "123".
				if (this.parameterValues.ContainsKey("ManikinSerial"))
				{
					this.parameterTexts["ManikinSerial"] = (this.parameterValues["ManikinSerial"].ToString() ?? "");
					if (ElteNoWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance != null)
					{
						ElteNoWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance.SetSimulatorSerial(this.parameterValues["ManikinSerial"].ToString() ?? "");
					}
				}
			}
			catch (XmlException ex)
			{
				ClientWarningManager.get().reportError("Exception while parsing Statistics XML, Exception details:" + ex.Message);
			}
			catch (System.Exception ex2)
			{
				ClientWarningManager.get().reportError("Exception occured in StatisticsChanged(), Exception details:" + ex2.Message);
			}
			finally
			{
				// The readers are released whether parsing succeeded or threw.
				if (stringReader != null)
				{
					stringReader.Dispose();
					stringReader.Close();
				}
				if (xmlTextReader != null)
				{
					xmlTextReader.Dispose();
					xmlTextReader.Close();
				}
			}
		}

		/// <summary>
		/// Each call writes to exactly one dictionary. Text that double.TryParse accepts under the
		/// current culture goes to parameterValues; anything else goes to parameterTexts.
		/// </summary>
		private void FillParameterDictionary(string key, string value)
		{
			double value2;
			if (double.TryParse(value, out value2))
			{
				this.parameterValues[key] = value2;
				return;
			}
			this.parameterTexts[key] = value;
		}

		/// <summary>
		/// Names with no case, and empty names, change no label. Values are shown as received, with
		/// unit text added for some; names carrying seconds are formatted by SecondsToTimeString.
		/// </summary>
		private void FillUIDetails(string parameterName, string parameterValue, string limit)
		{
			if (!string.IsNullOrEmpty(parameterName))
			{
				switch (parameterName)
				{
				case "OnTimeBatt":
					this.lblOTB.Text = parameterValue + " min(s)";
					return;
				case "OnTimePwr":
					this.lblOTEP.Text = parameterValue + " min(s)";
					return;
				case "PwrOnNum":
					this.lblNOP.Text = parameterValue;
					return;
				case "CompNum":
					this.lblNOC.Text = parameterValue;
					return;
				case "VentNum":
					this.lblNOV.Text = parameterValue;
					return;
				case "DrugsAmnt":
					this.lblAODG.Text = parameterValue + " uL";
					return;
				case "BloodAmnt":
					this.lblAOB.Text = parameterValue + " mL";
					return;
				case "Shock1Num":
					this.lblNOS0.Text = parameterValue;
					return;
				case "Shock2Num":
					this.lblNOS100.Text = parameterValue;
					return;
				case "Shock3Num":
					this.lblNOS200.Text = parameterValue;
					return;
				case "Shock4Num":
					this.lblNOS300.Text = parameterValue;
					return;
				case "CompressorOnTime":
					this.lblCRA.Text = parameterValue + " min(s)";
					return;
				case "CompressorOnTimeSecSinceReplaced":
					this.lblCR.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorMaxTemperatureExt1SinceReplaced":
					this.lblCT1.Text = parameterValue + " °C";
					return;
				case "CompressorMaxTemperatureExt2SinceReplaced":
					this.lblCT2.Text = parameterValue + " °C";
					return;
				case "CompressorMaxTemperatureBoardSinceReplaced":
					this.lblMBT.Text = parameterValue + " °C";
					return;
				case "CompressorOnTimeSecAtExt1Below50CSinceReplaced":
					this.lblT150.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1Below55CSinceReplaced":
					this.lblT155.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1Below60CSinceReplaced":
					this.lblT160.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1Below65CSinceReplaced":
					this.lblT165.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1Below70CSinceReplaced":
					this.lblT170.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1Below75CSinceReplaced":
					this.lblT175.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1Below80CSinceReplaced":
					this.lblT180.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1Below85CSinceReplaced":
					this.lblT185.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1Below90CSinceReplaced":
					this.lblT190.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt1GreaterEqual90CSinceReplaced":
					this.lblT190Up.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below50CSinceReplaced":
					this.lblT250.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below55CSinceReplaced":
					this.lblT255.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below60CSinceReplaced":
					this.lblT260.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below65CSinceReplaced":
					this.lblT265.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below70CSinceReplaced":
					this.lblT270.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below75CSinceReplaced":
					this.lblT275.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below80CSinceReplaced":
					this.lblT280.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below85CSinceReplaced":
					this.lblT285.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2Below90CSinceReplaced":
					this.lblT290.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "CompressorOnTimeSecAtExt2GreaterEqual90CSinceReplaced":
					this.lblT290Up.Text = this.SecondsToTimeString(parameterValue);
					return;
				case "BatteryRemainingPercent":
					this.lblRemPercent.Text = parameterValue + " % remaining capacity";
					return;
				case "BatteryRemainingMinutes":
					this.lblRemMin.Text = parameterValue + " minute(s) left";
					return;
				case "BatteryTemperatureCelsius":
					this.lblBatteryTemp.Text = parameterValue + " °C";
					return;
				case "BatteryRemainingMinutesAtStart":
					this.lblBatRemStart.Text = parameterValue + " minute(s)";
					return;
				case "Battery1TimeToEmpty":
					this.lblBat1EmptyTime.Text = parameterValue;
					return;
				case "Battery2TimeToEmpty":
					this.lblBat2EmptyTime.Text = parameterValue;
					return;
				case "Battery1Voltage":
					this.lblBat1Voltage.Text = parameterValue;
					return;
				case "Battery2Voltage":
					this.lblBat2Voltage.Text = parameterValue;
					return;
				case "Battery1RemainingCapacity":
					this.lblBat1RC.Text = parameterValue;
					return;
				case "Battery2RemainingCapacity":
					this.lblBat2RC.Text = parameterValue;
					return;
				case "Battery1RelativeCharge":
					this.lblBat1RelC.Text = parameterValue;
					return;
				case "Battery2RelativeCharge":
					this.lblBat2RelC.Text = parameterValue;
					return;
				case "Battery1Current":
					this.lblBat1Current.Text = parameterValue;
					return;
				case "Battery2Current":
					this.lblBat2Current.Text = parameterValue;
					return;
				case "Battery1TemperatureCelsius":
					this.lblBat1Temp.Text = parameterValue;
					return;
				case "Battery2TemperatureCelsius":
					this.lblBat2Temp.Text = parameterValue;
					return;
				case "Battery1TemperatureCelsiusAtStart":
					this.lblBat1StartTemp.Text = parameterValue;
					return;
				case "Battery2TemperatureCelsiusAtStart":
					this.lblBat2StartTemp.Text = parameterValue;
					return;
				case "Battery1CycleCount":
					this.lblBat1Cycle.Text = parameterValue;
					return;
				case "Battery2CycleCount":
					this.lblBat2Cycle.Text = parameterValue;
					return;
				case "Battery1DesignCapacity":
					this.lblBat1DC.Text = parameterValue;
					return;
				case "Battery2DesignCapacity":
					this.lblBat2DC.Text = parameterValue;
					return;
				case "Battery1DesignVoltage":
					this.lblBat1DV.Text = parameterValue;
					return;
				case "Battery2DesignVoltage":
					this.lblBat2DV.Text = parameterValue;
					return;
				case "Battery1FullCapacity":
					this.lblBat1FC.Text = parameterValue;
					return;
				case "Battery2FullCapacity":
					this.lblBat2FC.Text = parameterValue;
					return;
				case "Battery1SerialNum":
					this.lblBat1SN.Text = parameterValue;
					return;
				case "Battery2SerialNum":
					this.lblBat2SN.Text = parameterValue;
					return;
				case "Battery1VoltageAtStart":
					this.lblBat1VoltageStart.Text = parameterValue;
					return;
				case "Battery2VoltageAtStart":
					this.lblBat2VoltageStart.Text = parameterValue;
					return;
				case "Battery1CurrentAtStart":
					this.lblBat1CurrentStart.Text = parameterValue;
					return;
				case "Battery2CurrentAtStart":
					this.lblBat2CurrentStart.Text = parameterValue;
					return;
				case "Battery1RelativeChargeAtStart":
					this.lblBat1RelCStart.Text = parameterValue;
					return;
				case "Battery2RelativeChargeAtStart":
					this.lblBat2RelCStart.Text = parameterValue;
					return;
				case "ManikinSerial":
					this.lblManikinSN.Text = parameterValue;
					return;
				case "OSVersion":
					this.lblOS.Text = StatisticsDialog.ConvertOSName(parameterValue);
					return;
				case "ComputerName":
					this.lblCN.Text = parameterValue;
					return;
				case "MAC":
					this.lblMAC.Text = parameterValue;
					return;
				case "MAC_WIFI":
					this.lblMACWifi.Text = parameterValue;
					return;
				case "SOMCheckDiskErrorCount":
					this.lblSOM.Text = parameterValue;
					return;
				}
			}
		}

		/// <summary>
		/// Matches the exact version string only. For example, "6.0" or "10.0.19045" both give
		/// "Unknown (...)" with the raw value kept.
		/// </summary>
		internal static string ConvertOSName(string parameterValue)
		{
			string result;
			switch (parameterValue)
			{
			case "6.1":
				result = "Windows 7";
				break;
			case "6.2":
				result = "Windows 8";
				break;
			case "6.3":
				result = "Windows 8.1";
				break;
			case "10.0":
				result = "Windows 10/11";
				break;
			default:
				result = "Unknown (" + parameterValue + ")";
				break;
			}
			return result;
		}

		/// <summary>
		/// Convert.ToUInt32 rejects negative, fractional, non-numeric or too-large text. In those
		/// cases the error is reported and the "??:??:??" placeholder is returned. A valid value
		/// such as 3725 becomes "01:02:05", and 90000 becomes "1.01:00:00" because
		/// TimeSpan.ToString adds a day field.
		/// </summary>
		private string SecondsToTimeString(string secStr)
		{
			string result = "??:??:??";
			try
			{
				System.TimeSpan ts = System.TimeSpan.FromSeconds((double)System.Convert.ToUInt32(secStr));
				result = ts.ToString();
			}
			catch (System.Exception ex)
			{
				ClientWarningManager.get().reportError("Exception occured in SecondsToTimeString, Exception details:" + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Clearing isOpen after Hide lets the next showing reset the parameter and show the wait
		/// message again. The VisibleChanged raised by Hide still sees isOpen true, so it does
		/// nothing.
		/// </summary>
		private void DoneButton_Click(object sender, EventArgs e)
		{
			base.Hide();
			this.chkbOldFormat.Checked = false;
			// The partner dialog's checkbox is cleared too, so neither dialog reopens the other
			// when it is next shown.
			if (this.oldStatisticsDialog != null && this.oldStatisticsDialog.chkbNewFormat != null)
			{
				this.oldStatisticsDialog.chkbNewFormat.Checked = false;
			}
			this.isOpen = false;
		}

		/// <summary>
		/// Escape hides the dialog and clears isOpen like Done, but does not touch either checkbox.
		/// The key is still passed to the base handler.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				base.Hide();
				this.isOpen = false;
			}
			return base.ProcessDialogKey(keyData);
		}

		public void SetOldStatisticsDialogView(OldStatisticsDialog oldStatisticsDialog)
		{
			this.oldStatisticsDialog = oldStatisticsDialog;
		}

		/// <summary>
		/// The box is unchecked first; that nested CheckedChanged sees false and does nothing. A
		/// new OldStatisticsDialog is created on each check and replaces the stored reference. Its
		/// own format checkbox is disabled, so it cannot switch back.
		/// </summary>
		private void chkbOldFormat_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chkbOldFormat.Checked)
			{
				this.chkbOldFormat.Checked = false;
				base.Hide();
				this.oldStatisticsDialog = new OldStatisticsDialog(this._lleapEventHubHandlerService);
				this.oldStatisticsDialog.SetNewStatisticsDialogView(this);
				this.oldStatisticsDialog.chkbNewFormat.Enabled = false;
				this.oldStatisticsDialog.Show();
			}
		}

		/// <summary>
		/// Holds values that did not parse as numbers, plus the overridden ComputerName and the
		/// re-texted ManikinSerial.
		/// </summary>
		private Dictionary<string, string> parameterTexts = new Dictionary<string, string>();

		/// <summary>
		/// Holds numeric values, with limits stored under the element name followed by ".limit".
		/// </summary>
		private Dictionary<string, double> parameterValues = new Dictionary<string, double>();

		private NetParamLibCS.ParameterDocValue<string> statisticsDoc;

		/// <summary>
		/// True from the first visibility change until Done or Escape. While true, further
		/// visibility changes do not reset the parameter.
		/// </summary>
		private bool isOpen;

		/// <summary>
		/// Set either by SetOldStatisticsDialogView or by the checkbox handler, and used to reset
		/// that dialog's checkbox when Done is pressed.
		/// </summary>
		private OldStatisticsDialog oldStatisticsDialog;
	}
}
