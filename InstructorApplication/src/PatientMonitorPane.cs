/*
 * Wraps PatientMonitorControl as a pane with content id "PatientMonitor" and passes connection,
 * parameter, close and capability calls straight through. It also listens on the messenger for the
 * monitor setup request and the two rhythm events. Once a connection has created the component, it
 * turns these into dialogs on it.
 */
using System;
using System.Windows;

namespace InstructorApplication
{
    class PatientMonitorPane : PaneBase, IParameterContainer, IWinFormsPane
    {
        private PatientMonitorControl content;

        public System.Windows.Forms.Control Control { get { return content; } }
        public Zalrevel.MfcPatientMonitor.MfcComponentAdapter PM { get { return content.PM; } }

        public PatientMonitorPane(System.Windows.Forms.Form parent)
        {
            content = new PatientMonitorControl(parent);
            this.ContentId = "PatientMonitor";

            // Each handler checks for the component itself, because these events can arrive before
            // ConnectionObtained has created it.
            ObsaVex.Messenger.Subscribe<EventEnum>(HandleEvent);
            ObsaVex.Messenger.Subscribe<ElteNo.heartRhythmController.EventEnum>(HandleCardiacControlEvent);
        }

        private void HandleEvent(EventEnum ev)
        {
            // The setup editor opens on the local monitor file directory, the same one whose
            // layouts the control copies to the server.
            if (ev == EventEnum.PatientMonitorSetup && content.PM != null)
            {
                content.PM.editMonitorSetup(ObsaVex.FolderManager.get().getLocalMonitorFileDirectory());
            }
        }
        private void HandleCardiacControlEvent(ElteNo.heartRhythmController.EventEnum ev)
        {
            System.Windows.Forms.Form parentForm = content.FindForm();
            if (content.PM == null)
                return;
            // Both events open the same ECG selection dialog; only the boolean argument differs
            // between the running and the waiting rhythm.
            if(ev == ElteNo.heartRhythmController.EventEnum.SetRunningRhythm)
            {
                content.PM.openSelectECGDialog(true);
            }
            else if(ev == ElteNo.heartRhythmController.EventEnum.SetWaitingRhythm)
            {
                content.PM.openSelectECGDialog(false);
            }
        }

        public void ConnectionObtained(NetClientLib.INetClient con)
        {
            content.ConnectionObtained(con);
        }

        public void SetupParameters()
        {
            content.SetupParameters();
        }

        /// <summary>
        /// Pausing has no effect on this pane.
        /// </summary>
        public void SetPaused(bool paused)
        {
        }

        public void PrepareToClose()
        {
            content.PrepareToClose();
        }

        public void UpdateGUIFromCapabilities()
        {
            content.UpdateGUIFromCapabilities();
        }
    }
}
