/*
 * Log-on for the patient-monitor client. It refuses to start without the monitor feature licence.
 * It then builds a single manikin-selection form, with starting a virtual manikin disallowed, and
 * loops until a connection succeeds or the user cancels. A failed connection is retried once with
 * polling; if that also fails, the stored last connection is removed from the registry before the
 * form is shown again. reconnect reuses the form that login built, and Disconnect drops that form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

using ObsaVex;
using SapsCommonResources;

using ElteNo;

using ManikinType = Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum;

namespace ElteNo
{
    public class MonitorClientLoginManager : LoginManager
    {
        #region Monitor Specific
        /// <summary>
        /// Accepts every manikin: clears message and reports true.
        /// </summary>
        public override bool IsLicensed(ManikinInfo manikinInfo, out string message)
        {
            message = null;
            return true;
        }

        /// <summary>
        /// Uses a new TopMost form as owner of the message box; that owner is created for each call
        /// and never shown.
        /// </summary>
        public static DialogResult ShowTopMostMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var topMostForm = new Form { TopMost = true };
            return MessageBox.Show(topMostForm, message, caption, buttons, icon);
        }
        #endregion

        #region Dialog Order
        /// <summary>
        /// Single entry, so index always selects UI[0], the manikin form.
        /// </summary>
        protected enum dialogOrder
        {
            SELECTMANIKINFORM,
        }

        protected dialogOrder index;
        #endregion

        public string selectedManikin;

        /// <summary>
        /// Stops the network processing timer if one exists, disconnects the manikin form and drops
        /// it. After this, reconnect needs login to have run again to build a new form.
        /// </summary>
        public void Disconnect()
        {
            if (NetworkClientManagerProcessDataTimer != null)
            {
                NetworkClientManagerProcessDataTimer.Enabled = false;
            }

            if (getManikinForm != null)
            {
                getManikinForm.Disconnect();
            }

            getManikinForm = null;
        }

        /// <summary>
        /// The settings, the UI list and the manikin form are rebuilt on every call, so each login
        /// or reselectManikin gets a fresh form.
        /// </summary>
        public override bool login(bool bAutomaticLogin)
        {
            // Without the feature, answering Yes opens the licence manager, but login returns
            // false in every case, before connecting is set.
            if (!LicenseManager.HasFeature(FeatureEnum.ConnectPatientMonitorToSession))
            {
                var result = ShowTopMostMessageBox(ElteNo.Properties.Resources.NeedZalrevelPatientMonitorLicense + "\n" +
                    ElteNo.Properties.Resources.OpenLicenseManagerQuestion,
                    ElteNo.Properties.Resources.NeedsLicenseCaption,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    LicenseManager.OpenLicenseManagerApplication(true, false);
                }

                return false;
            }
            connecting = true;
        

            allAppSettings = ConfigurationManager.AppSettings;

            UI = new List<Form>();

            clientType = NetDataLib.ClientType.APM;

            getManikinForm = new SelectManikinForm(this);

            //don't allow starting a virtual manikin
            getManikinForm.AllowStartingVirtualManikin = false;

            //update form icon
            Icon formIcon = null;
            // Looks for PM.ico next to the entry assembly, then one directory up. Load errors are
            // swallowed, and the form keeps its default icon when neither file loads.
            var monitorPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            try { formIcon = new Icon(monitorPath + "\\PM.ico"); }
            catch (Exception) { }
            if (formIcon == null) // if it was not found in the current directory, try the parent directory
            {
                try { formIcon = new Icon(monitorPath + "\\..\\PM.ico"); }
                catch (Exception) { }
            }
            if (formIcon != null)
            {
                getManikinForm.Icon = formIcon;
            }
            UI.Add(getManikinForm);

            //Boolean used to verify if connection attempt was made
            bool bSuccess = false;
            bool bCancelled = false;

            sUser = getCurrentUser(false);

            index = dialogOrder.SELECTMANIKINFORM;

            //Try Auto Connecting to Server
            if (bAutomaticLogin == true)
            {
                //Attempt to log onto the Server with Stored Credentials
                sServerAddress = allAppSettings["serverAddress"];
                selectedManikin = sServerAddress;
                getManikinForm.selectBestChoices(selectedManikin);


                //Init the DirLists
                ObsaVex.Util.get().init(this.sUser);

                // On success it returns without showing the form.
                if (ConnectToServer(getManikinForm.mSelectedMainTarget,getManikinForm.mSelectedDataTarget ,NetDataLib.ClientType.APM,getManikinForm.mSelectedEncoding))
                {
                    //Skip the rest of the settings screens
                    connecting = false;
                    return true;
                }
                else
                {
                    index = dialogOrder.SELECTMANIKINFORM;
                }
            }
            while (!bSuccess && !bCancelled)
            {
                // index only ever holds SELECTMANIKINFORM, so this is always the manikin form.
                Form currentDialog = UI[(int)index];

                currentDialog.ShowDialog();
                currentDialog.BringToFront();
                currentDialog.Focus();

                switch (currentDialog.DialogResult)
                {
                    case DialogResult.OK: //PROCEED TO NEXT FORM
                        {
                            if (currentDialog == getManikinForm)
                            {
                                selectedManikin = getManikinForm.mSelectedManikin;

                                // If the first attempt fails and polling is off, the connection is
                                // tried once more with m_UsePolling set. m_UsePolling is then
                                // reset to false whatever the result.
                                if (ConnectToServer(getManikinForm.mSelectedMainTarget, getManikinForm.mSelectedDataTarget, NetDataLib.ClientType.APM, getManikinForm.mSelectedEncoding))
                                {
                                    bSuccess = true;
                                }
                                else if (!m_UsePolling)
                                {
                                    m_UsePolling = true;
                                    if (ConnectToServer(getManikinForm.mSelectedMainTarget, getManikinForm.mSelectedDataTarget, NetDataLib.ClientType.APM, getManikinForm.mSelectedEncoding))
                                    {
                                        bSuccess = true;
                                    }
                                    m_UsePolling = false;
                                }

                                // Both attempts failed. The SimulatorName value is deleted from
                                // the current user's last-connection key; no error is raised if
                                // the key or value is missing. The form's last connection is
                                // cleared, then a warning is shown and the form appears again.
                                if (!bSuccess)
                                {
                                    //Remove last connection info to enable the user to try again
                                    RegistryKey baseRegKey = Registry.CurrentUser;
                                    //Open the subkey for writing
                                    String previousConnectionRegistry = "Software\\Zalrevel Medical\\Patient Monitor\\LastConnection";
                                    using (var regKey = baseRegKey.OpenSubKey(previousConnectionRegistry, true))
                                    {
                                        if (regKey != null)
                                        {
                                            regKey.DeleteValue("SimulatorName", false);
                                            regKey.Close();
                                        }
                                    }
                                    baseRegKey.Close();
                                    getManikinForm.mLastConnection = null;
                                    
                                    ShowTopMostMessageBox(Translator.gettextTranslate("Failed connecting to Manikin, please try again."), Translator.gettextTranslate("Connection failed"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                }
                            }

                            break;
                        }
                    case DialogResult.Cancel: //Exit Application
                        {


                            // Cancel ends the loop, and login returns false.
                            if (currentDialog == getManikinForm)
                            {
                                bCancelled = true;
                            }

                            break;
                        }
                }
            }

            connecting = false;
            if (bCancelled)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Reconnects to the manikin selected in the form's list without any dialog. A null or
        /// empty main target logs a trace and returns false.
        /// </summary>
        public bool reconnect()
        {
            connecting = true;
            selectedManikin = getManikinForm.getSelectedManikinFromList();
            getManikinForm.selectBestChoices(selectedManikin);

            if (getManikinForm.mSelectedMainTarget == null || getManikinForm.mSelectedMainTarget.Length == 0)
            {
                NetDataLib.ClientWarningManager.get().reportTrace(string.Format("Could not resolve IP address of manikin '{0}' because there was no alive reply from server.", selectedManikin));
                connecting = false;
                return false;
            }

            bool retVal = ConnectToServer(getManikinForm.mSelectedMainTarget, getManikinForm.mSelectedDataTarget, NetDataLib.ClientType.APM, getManikinForm.mSelectedEncoding);

            connecting = false;
            return retVal;
        }

        /// <summary>
        /// Reports only the connecting flag, not whether the form is visible.
        /// </summary>
        public bool isLoggingIn()
        {
            return connecting;
        }

        /// <summary>
        /// Runs the whole login again without automatic connection, including the licence check and
        /// a new form.
        /// </summary>
        public bool reselectManikin()
        {
            index = dialogOrder.SELECTMANIKINFORM;
            return login(false);
        }
    }
}
