/*
 * Turns a layout text, mirrored from a server parameter, into a list of button names and a
 * defibrillator flag. SetupParameters creates the mirror parameter, registers a change listener
 * and parses once straight away, and every later value change parses again. Each parse clears and
 * refills the one shared button list and then raises layoutEvent, so subscribers should read
 * getButtonStringList when that event fires.
 */
using NetClientLib; 
using NetParamLibCS; 
using System;
using System.Collections.Generic;

namespace ElteNo
{

    public class MonitorLayoutParser
    {
        private ParameterDocValue<string> dialogLayoutAsText;
        /// <summary>
        /// Subscribe before calling SetupParameters, since its first parse can raise this event
        /// directly.
        /// </summary>
        public event MonitorLayoutEvent layoutEvent;
        public bool IsDefibMonitor { private set; get; }
        public const string ParameterListName = "MBC";



        /// <summary>
        /// Start
        /// </summary>
        public void SetupParameters()
        {
            ParameterMaker maker_own = ParameterMaker.sGet();
            dialogLayoutAsText = (ParameterDocValue<string>)maker_own.createServerMirrorParameter(
                ParameterListName,
                "SAPS_dialogLayoutAsText",
                ParameterType.String);
            dialogLayoutAsText.AddValueListener(layoutHasChanged);
            // Parses a value that may already be present before any change notification arrives.
            layoutHasChanged(null, null);
        }

        private void layoutHasChanged(object sender, EventArgs e)
        {
            parseLayout();
        }

        private void parseLayout()
        {
            // Ascii TAB = &h09
            buttonList.Clear();
            // parse the string to add the needed parameters - the result list will contain the parameters needed for the general ui controls widgets
            if (dialogLayoutAsText.paramValue == null)
            {
                // With no value the list stays empty, IsDefibMonitor keeps its previous value and
                // layoutEvent is not raised.
                return;
            }
            string[] arg = dialogLayoutAsText.paramValue.Split('\n');
            IsDefibMonitor = false;
            foreach (string parameterLine in arg)
            {
                // Lines are split on newline, fields on tab: the first field is the key, and for
                // waveform or numeric lines the second names the signal, so "waveForm1\tCVP" adds
                // "CVP".
                string[] parts = parameterLine.Split('\t');
                if (parts[0].Equals("nbp"))
                {
                    buttonList.Add("NBP");
                }
                else if (parts[0].Equals("WaveformAEDLayout"))
                {
                    // An AED layout and a "Pads ECG Lead" waveform both add "Pads", and SpO2 can
                    // come from both waveform and numeric lines, so names may repeat.
                    buttonList.Add("Pads");
                }
                else if (parts[0].Equals("WaveformDefibLayout"))
                {

                    IsDefibMonitor = true;
                }
                else if (parts[0].StartsWith("waveForm"))
                {
                    // Reading parts[1] requires at least one tab on the line.
                    switch (parts[1])
                    {
                        case "Arterial BP":
                            buttonList.Add("ABP");
                            break;
                        case "CO2":
                            buttonList.Add("CO2");
                            break;
                        case "CVP":
                            buttonList.Add("CVP");
                            break;
                        case "PAP":
                            buttonList.Add("PAP");
                            break;
                        case "Pleth(SpO2)":
                            buttonList.Add("SpO2");
                            break;
                        case "Primary ECG Lead":
                            buttonList.Add("ECG");
                            break;
                        case "Secondary ECG Lead":
                            buttonList.Add("ECG2");
                            break;
                        case "Pads ECG Lead":
                            buttonList.Add("Pads");
                            break;
                    }
                }
                else if (parts[0].StartsWith("numeric"))
                {
                    switch (parts[1])
                    {
                        case "Pleth(SpO2)":
                            buttonList.Add("SpO2");
                            break;
                        case "Tperi":
                            buttonList.Add("Tperi");
                            break;
                        case "Tblood":
                            buttonList.Add("Tblood");
                            break;
                    }
                }
            }
            // "CTG" is added after all parsed lines, so it is always last when present.
            if (ObsaVex.SessionManager.get().ManikinIsPregnant)
                buttonList.Add("CTG");
            layoutEvent(this, null);
        }

        public List<string> getButtonStringList()
        {
            // Hands out the same list instance that each parse clears and refills.
            return buttonList;
        }
        private List<string> buttonList = new List<string>();
    }

    public delegate void MonitorLayoutEvent(object sender, EventArgs e);
}
