/*
 * Shows a manikin's stored statistics as formatted text. Writing "?" to a server-mirrored document
 * parameter asks for fresh statistics. The value listener then parses the returned XML and builds
 * an RTF listing of translated descriptions with their values and limits. Each value goes into
 * parameterValues when it parses as a number and into parameterTexts otherwise. The manikin serial
 * is passed to Manikin_PC_StatusManager and the simulator name is taken from it. A check box swaps
 * this view for a StatisticsDialog, and the two forms hold references to each other so each can
 * reset the other's check box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using NetParamLibCS;
using NetClientLib;
using NetDataLib;
using Zalrevel.Events.Models;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using ElteNoWPF.Manikin_PC_Status;
using System.ComponentModel;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
	public class OldStatisticsDialog : Lleap.Ui.Base.Bases.Forms.LleapBaseForm
	{       
		/// <summary>
		/// Filled on each reply with non-numeric values, plus the simulator name and a text copy of
		/// a numeric serial.
		/// </summary>
		public Dictionary<string, string> parameterTexts = new Dictionary<string, string>();
        /// <summary>
        /// Values that parse as doubles, keyed by element name, or by element name plus ".limit"
        /// for limits.
        /// </summary>
        public Dictionary<string, double> parameterValues = new Dictionary<string, double>();

		#region events

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// OR-ing keeps the extended styles set by the base form while adding
				// double-buffered painting of the form and its child controls.
				cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
				return cp;
			}
		}
        public OldStatisticsDialog(LleapEventHubHandlerService lleapEventHubHandlerService) :base(lleapEventHubHandlerService)
		{
			// SetupParameters must run before RequestStatistics, since statisticsDoc is null until
			// the mirror parameter is created.
			this.InitializeComponent();
            SetupParameters();   
            RequestStatistics();
            this.GenericEventRegister(DoneButton, chkbNewFormat);
        }

        /// <summary>
        /// Mirror of the server's statistics document: "?" in it marks a pending request, and any
        /// other value is the XML reply.
        /// </summary>
        NetParamLibCS.ParameterDocValue<string> statisticsDoc;


        public void RequestStatistics()
        {
            // Unchecking first keeps the format check box off; its handler does nothing for an
            // unchecked box.
            chkbNewFormat.Checked = false;
            this.statisticsDoc.paramValue = "?";
        }

        public void SetupParameters()
        {
            // Created under the manikin event parameter list as a PARAM_DOC, so every value change
            // calls OldStatisticsChanged.
            this.statisticsDoc = (NetParamLibCS.ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter( ManikinEventRegistration.ParameterListName, "SAPS_ManikinStatistics", NetParamLibCS.ParameterType.PARAM_DOC );
            this.statisticsDoc.AddValueListener( new PropertyChangedEventHandler(OldStatisticsChanged) );
        }

        // Called when statistics are updated
        private void OldStatisticsChanged(object sender, PropertyChangedEventArgs e)
        {
            // The request marker carries no statistics, so the display and dictionaries are left
            // as they are.
            if (this.statisticsDoc.paramValue == "?")
            {
                return;
            }
            StringReader stringReader = new StringReader( statisticsDoc.paramValue );
            XmlTextReader reader = new XmlTextReader( stringReader );
            // With no resolver, external references in the reply are not fetched.
            reader.XmlResolver = null;

            string text = "";           
           
            // Both dictionaries are rebuilt from scratch for every reply, so keys from an earlier
            // reply do not linger.
            parameterTexts.Clear();
            parameterValues.Clear();
            string key = "";

            // The first node is read and skipped before the loop, which then expects a flat run of
            // elements, each holding one text node.
            reader.Read();
            while (reader.Read())
            {
                string limitValue = "";
               
                // Elements start a line with their description, whitespace and end tags are
                // skipped, and any other node type is reported and skipped; GetAttribute gives
                // null when there is no limit attribute.
                switch ( reader.NodeType )
                {
                    case XmlNodeType.Element:
                        text += GetRtfUnicodeEscapedString( GetDescription( reader.Name ) + "=" );                        
                        key = reader.Name;
                        limitValue = reader.GetAttribute( "limit" );                       
                        break;
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.EndElement:
                        continue;
                    default:
                        ClientWarningManager.@get().reportError( "Malformed statistics XML" );
                        continue;
                }
                // Moves to the element's content; an element without a text node adds only its
                // "Description=" prefix, with no value or line break.
                reader.Read();
                if ( reader.NodeType == XmlNodeType.Text )
                {
                    // For <CompNum limit="500">120</CompNum> this yields "Number of
                    // compressions=120 (500)\par ", with parameterValues["CompNum"] = 120 and
                    // parameterValues["CompNum.limit"] = 500.
                    text += reader.Value;
                    AddParameter(key, reader.Value);

                    if (limitValue != null)
                    {
                        text += " (" + limitValue + ")";
                        AddParameter(key + ".limit", limitValue);                       
                    }
                    text += "\\par ";
                   
                    reader.Read();
                    // The text must be followed directly by the closing tag; anything else is
                    // reported and parsing carries on from that node.
                    if ( reader.NodeType != XmlNodeType.EndElement )
                    {
                        ClientWarningManager.@get().reportError( "Malformed statistics XML" );
                    }
                }
            }           
            this.StatisticsText.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1053\\deflangfe1053\\deftab1304{\\fonttbl{\\f0\\fscript\\fprq2\\fcharset0 Tahoma;}{\\f1\\froman\\fprq2\\fcharset0 Times New Roman;}}\\viewkind4\\uc1\\pard\\f0\\fs20 " + text + "\\f1\\par}";
            // The format switch is enabled once a reply has been shown.
            this.chkbNewFormat.Enabled = true;

            try
            { 
                // Any exception here, such as one from a missing manager instance or view model,
                // is swallowed and the name is not added.
                parameterTexts["Simulator Name"] = Manikin_PC_StatusManager.Instance.manikinStatus_ViewModel.SimulatorName;
            }
            catch
            { }
            // A serial that did not parse as a number arrives here as text.
            if (parameterTexts.ContainsKey("ManikinSerial") && Manikin_PC_StatusManager.Instance != null)
            {
                Manikin_PC_StatusManager.Instance.SetSimulatorSerial(parameterTexts["ManikinSerial"]);
            }

            // A numeric serial is turned back into text with double.ToString, so "00123" comes out
            // as "123"; it is then stored in parameterTexts and passed on.
            if (parameterValues.ContainsKey("ManikinSerial"))
            {
                parameterTexts["ManikinSerial"] = parameterValues["ManikinSerial"].ToString();
                if (Manikin_PC_StatusManager.Instance != null)
                {
                    Manikin_PC_StatusManager.Instance.SetSimulatorSerial(parameterValues["ManikinSerial"].ToString());
                }
            }

        }


        /// <summary>
        /// Stays true while the dialog is open, so visibility changes during that time send no
        /// further request; Done and Escape set it back to false.
        /// </summary>
        bool isOpen = false;
        /// <summary>
        /// Wired to VisibleChanged, so it also runs when the form hides; Done and Escape call Hide
        /// before clearing isOpen, so that hide sends no request. Whenever it runs with isOpen
        /// false, it sends "?" and shows a translated wait text until the reply arrives.
        /// </summary>
        private void OldStatisticsDialog_Shown(object sender, EventArgs e)
		{
            if (!isOpen)
            {
                statisticsDoc.paramValue = "?";
                try
                {
                    this.StatisticsText.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1053\\deflangfe1053\\deftab1304{\\fonttbl{\\f0\\fscript\\fprq2\\fcharset0 Tahoma;}{\\f1\\froman\\fprq2\\fcharset0 Times New Roman;}}\\viewkind4\\uc1\\pard\\f0\\fs20 " + GetRtfUnicodeEscapedString( Translator.gettextTranslate("Please wait...") ) + "\\f1\\par}";
                }
                catch (Exception)
                {
                    // A failure to set the wait text is reported through the warning manager.
                    ClientWarningManager.@get().reportError("Malformed statistics XML");
                }
            }

            isOpen = true;
		}

        
        /// <summary>
        /// Uses Double.TryParse with the current culture, so "120" lands in parameterValues as 120
        /// and "A12" in parameterTexts; a repeated key overwrites the earlier value.
        /// </summary>
        private void AddParameter(string key, string value)
        {
            double doubleValue = 0.0;
            if (Double.TryParse(value, out doubleValue))
            {
                parameterValues[key] = doubleValue;
            }
            else
            {
                parameterTexts[key] = value;
            }
        }

       
        /// <summary>
        /// Maps known statistics element names to translated descriptions. Several battery entries
        /// translate the element name itself, and unknown names are returned unchanged.
        /// </summary>
        private string GetDescription(string name)
        {

            switch ( name )
            {
                case "OnTimeBatt":
                    return Translator.gettextTranslate("Number of minutes powered from battery");
                case "OnTimePwr":
                    return Translator.gettextTranslate("Number of minutes powered on from mains");
                case "PwrOnNum":
                    return Translator.gettextTranslate( "Number of times powered on" );
                case "CompNum":
                    return Translator.gettextTranslate("Number of compressions");
                case "VentNum":
                    return Translator.gettextTranslate("Number of ventilations");
                case "DrugsAmnt":
                    return Translator.gettextTranslate("Amount of drugs given (uL)");
                case "DrugsTrip":
                    return Translator.gettextTranslate("Amount of drugs since last trip reset (filter change) (mL)");
                case "DrugTrpRes":
                    return Translator.gettextTranslate("Number of trip resets (filter changes)");
                case "FluidAmnt":
                    return Translator.gettextTranslate("Amount of fluid used through system (mL)");
                case "BloodAmnt":
                    return Translator.gettextTranslate("Amount of blood used through system (mL)");
                case "Shock1Num":
                    return Translator.gettextTranslate("Number of defib shocks 0-100 joule");
                case "Shock2Num":
                    return Translator.gettextTranslate("Number of defib shocks 100-200 joule");
                case "Shock3Num":
                    return Translator.gettextTranslate("Number of defib shocks 200-300 joule");
                case "Shock4Num":
                    return Translator.gettextTranslate("Number of defib shocks over 300 joule");
                case "CompressorOnTime":
                    return Translator.gettextTranslate("Internal compressor number of running minutes");
				case "BatteryRemainingPercent":
					return Translator.gettextTranslate( "BatteryRemainingPercent" );
				case "BatteryRemainingMinutes":
					return Translator.gettextTranslate( "BatteryRemainingMinutes" );
				case "BatteryTemperatureCelsius":
					return Translator.gettextTranslate( "BatteryTemperatureCelsius" );
				case "Battery1TemperatureCelsius":
					return Translator.gettextTranslate( "Battery1TemperatureCelsius" );
				case "Battery2TemperatureCelsius":
					return Translator.gettextTranslate( "Battery2TemperatureCelsius" );
				case "Battery1TimeToEmpty":
					return Translator.gettextTranslate( "Battery1TimeToEmpty" );
				case "Battery2TimeToEmpty":
					return Translator.gettextTranslate( "Battery2TimeToEmpty" );
				case "Battery1Voltage":
					return Translator.gettextTranslate( "Battery1Voltage" );
				case "Battery2Voltage":
					return Translator.gettextTranslate( "Battery2Voltage" );
				case "Battery1Current":
					return Translator.gettextTranslate( "Battery1Current" );
				case "Battery2Current":
					return Translator.gettextTranslate( "Battery2Current" );
				case "Battery1Connected":
					return Translator.gettextTranslate( "Battery1Connected" );
				case "Battery2Connected":
					return Translator.gettextTranslate( "Battery2Connected" );
				case "Battery1RelativeCharge":
					return Translator.gettextTranslate( "Battery1RelativeCharge" );
				case "Battery2RelativeCharge":
					return Translator.gettextTranslate( "Battery2RelativeCharge" );
				case "Battery1CycleCount":
					return Translator.gettextTranslate( "Battery1CycleCount" );
				case "Battery2CycleCount":
					return Translator.gettextTranslate( "Battery2CycleCount" );
				case "Battery1DesignCapacity":
					return Translator.gettextTranslate( "Battery1DesignCapacity" );
				case "Battery2DesignCapacity":
					return Translator.gettextTranslate( "Battery2DesignCapacity" );
				case "Battery1DesignVoltage":
					return Translator.gettextTranslate( "Battery1DesignVoltage" );
				case "Battery2DesignVoltage":
					return Translator.gettextTranslate( "Battery2DesignVoltage" );
				case "TimeSinceStartMs":
					return Translator.gettextTranslate( "TimeSinceStartMs" );
				case "BatteryRemainingMinutesAtStart":
					return Translator.gettextTranslate( "BatteryRemainingMinutesAtStart" );
				case "Battery1TemperatureCelsiusAtStart":
					return Translator.gettextTranslate( "Battery1TemperatureCelsiusAtStart" );
				case "Battery2TemperatureCelsiusAtStart":
					return Translator.gettextTranslate( "Battery2TemperatureCelsiusAtStart" );
				case "Battery1VoltageAtStart":
					return Translator.gettextTranslate( "Battery1VoltageAtStart" );
				case "Battery2VoltageAtStart":
					return Translator.gettextTranslate( "Battery2VoltageAtStart" );
				case "Battery1CurrentAtStart":
					return Translator.gettextTranslate( "Battery1CurrentAtStart" );
				case "Battery2CurrentAtStart":
					return Translator.gettextTranslate( "Battery2CurrentAtStart" );
				case "Battery1RelativeChargeAtStart":
					return Translator.gettextTranslate( "Battery1RelativeChargeAtStart" );
				case "Battery2RelativeChargeAtStart":
					return Translator.gettextTranslate( "Battery2RelativeChargeAtStart" );
                default:
                    return name;
            }
        }

        /// <summary>
        /// Escape all non-ascii letters in the string. This is done using the rtf escape syntax.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string GetRtfUnicodeEscapedString( string s )
        {
            StringBuilder sb = new StringBuilder();
            foreach ( char c in s )
            {
                if ( c <= 0x7f )
                    sb.Append( c );
                else
                    sb.Append( "\\u" + Convert.ToUInt32( c ) + "?" );
            }
            return sb.ToString();
        }

        /// <summary>
        /// Hides first while isOpen is still true, so the hide sends no request. It then clears
        /// both check boxes and resets isOpen so the next showing requests fresh statistics.
        /// </summary>
        private void DoneButton_Click(object sender, EventArgs e)
        {
            this.Hide();
            chkbNewFormat.Checked = false;
            newStatisticsDialog.chkbOldFormat.Checked = false;
            this.isOpen = false;
        }

        /// <summary>
        /// Escape hides the dialog and resets isOpen the same way as Done but leaves the check
        /// boxes alone; the key is still passed to the base class.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Hide();
                this.isOpen = false;
            }

            return base.ProcessDialogKey(keyData);
        }

        private StatisticsDialog newStatisticsDialog;
        /// <summary>
        /// Links the new-format dialog so DoneButton_Click can clear its old-format check box.
        /// </summary>
        public void SetNewStatisticsDialogView(StatisticsDialog newStatisticsDialog)
        {
            this.newStatisticsDialog = newStatisticsDialog;
        }

        /// <summary>
        /// Resetting Checked re-enters this handler with an unchecked box, which does nothing. Each
        /// switch creates a new StatisticsDialog, links it back to this form and disables its
        /// old-format box before showing it; isOpen is left as it was.
        /// </summary>
        private void chkbNewFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbNewFormat.Checked)
            {
                chkbNewFormat.Checked = false;
                this.Hide();
                newStatisticsDialog = new StatisticsDialog(_lleapEventHubHandlerService);
                newStatisticsDialog.SetOldStatisticsDialogView(this);
                newStatisticsDialog.chkbOldFormat.Enabled = false;
                newStatisticsDialog.Show();
            }
        }

	
		#endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox StatisticsText;
        private System.Windows.Forms.Button DoneButton;
        public System.Windows.Forms.CheckBox chkbNewFormat;

        /// <summary>
        /// Disposes the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; besides setting up the controls it wires DoneButton, the format check
        /// box and VisibleChanged, which drives OldStatisticsDialog_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OldStatisticsDialog));
            this.StatisticsText = new System.Windows.Forms.RichTextBox();
            this.DoneButton = new System.Windows.Forms.Button();
            this.chkbNewFormat = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // StatisticsText
            // 
            this.StatisticsText.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.StatisticsText, "StatisticsText");
            this.StatisticsText.Name = "StatisticsText";
            this.StatisticsText.ReadOnly = true;
            // 
            // DoneButton
            // 
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.DoneButton, "DoneButton");
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.UseCompatibleTextRendering = true;
            this.DoneButton.UseVisualStyleBackColor = true;
            this.DoneButton.Click += new System.EventHandler(this.DoneButton_Click);
            // 
            // chkbNewFormat
            // 
            resources.ApplyResources(this.chkbNewFormat, "chkbNewFormat");
            this.chkbNewFormat.Name = "chkbNewFormat";
            this.chkbNewFormat.UseVisualStyleBackColor = true;
            this.chkbNewFormat.CheckedChanged += new System.EventHandler(this.chkbNewFormat_CheckedChanged);
            // 
            // OldStatisticsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.chkbNewFormat);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.StatisticsText);
            this.Name = "OldStatisticsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.VisibleChanged += new System.EventHandler(this.OldStatisticsDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
