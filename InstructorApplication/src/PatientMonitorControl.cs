/*
 * Embeds a native patient monitor component in a WinForms control and links it to the network and
 * parameter systems. A server connection creates the adapter, which draws into this control's
 * window through the nested window manager. Until then PM is null, and the resize, close,
 * capability and parameter calls skip the component. The component reports commands through
 * OnPMCommand, which republishes scenario unpacking on the messenger.
 */
using System;
using System.Windows.Forms;
using Zalrevel.MfcPatientMonitor;
using NetClientLib;
using NetParamLibCS;
using static Zalrevel.ScenarioFileLib.Enumerations;
using Zalrevel.ManikinCapabilitiesHelper;
using ObsaVex;

namespace InstructorApplication
{
	public class PatientMonitorControl : UserControl
	{
        /// <summary>
        /// WM_USER is the Win32 base for private window messages, and the component's command ids
        /// are matched against offsets from it.
        /// </summary>
        private const int WM_USER = 0x0400;
        private const int WM_SCENARIOUNPACKED = (WM_USER + 544);		// called when client receives scenario file, to trigger unpacking
        private const int WM_DEBRIEFINGFAILED = (WM_USER + 545);

        private NetClientLib.IMfcComponentAdapter adapter = null;
        ParameterDocEvent mPMLayoutListChanged = null;
        ParameterDocEvent mPMLayoutListChangedOnServer = null;

        private string parameterListName = "CL";

        /// <summary>
        /// Makes the control fill its container, draw double-buffered and forward each resize to
        /// the native component.
        /// </summary>
        public PatientMonitorControl(Form parent)
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PMControl";
            this.ResumeLayout(false);
            this.PerformLayout();

	        this.BackColor = System.Drawing.Color.Transparent;

            this.Dock = System.Windows.Forms.DockStyle.Fill;

            this.DoubleBuffered = true;

            this.Resize += new System.EventHandler(this.OnResize);
        }

        public void OnResize(object sender, EventArgs args)
        {
            // Before a connection the adapter is null, so sizes are forwarded only once the
            // component exists.
            if (adapter != null)
            {
                adapter.resizeWindow(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);
            }
        }

        public void PrepareToClose()
        {
            if (this.PM != null)
            {
                this.PM.prepareToClose();
            }
        }

        private void OnPMCommand(int id)
        {
            if (id == WM_SCENARIOUNPACKED)
		    {
                ObsaVex.Messenger.Publish(EventEnum.ScenarioUnpacked);
            }
        }

        /// <summary>
        /// This member function will get called when a server provides a (fresh) TCP connection to a client
        /// </summary>
		public void ConnectionObtained(NetClientLib.INetClient newConnection)
        {
            try
            {
                // If creation throws, the catch below reports it and adapter keeps its previous
                // value, which is null on a first connection.
                adapter = Zalrevel.MfcPatientMonitor.MfcComponentAdapter.CreateInstance(new ZalrevelWndManager(this), newConnection);

                // Setup the the connection between components onCommand -> effectCommand
                this.PM.setCommandCallback(new Action<int>(OnPMCommand));

                OnResize(null, null);  // the size has not been set properly yet when the dll starts up. Let's just do it manually
            }
            catch (Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex, "MFCPatientMonitorControl.ConnectionObtained: " + ex.Message);
            }
        }

        /// <summary>
        /// Casting a null adapter yields null, which is what callers test before using the
        /// component.
        /// </summary>
        public MfcComponentAdapter PM
        {
            get 
            {
                return (MfcComponentAdapter)adapter; 
            }
        }

        #region Parameter system

        public bool IsParameterSupported(AllResponsesEnum responseId)
        {
            return ManikinCapabilitiesModel.get().HasFeature((AllResponsesEnum)responseId, ObsaVex.SessionManager.get().ManikinType);
        }

        public void UpdateGUIFromCapabilities()
        {
            if(PM != null)
            {
                // Passes 0 when the manikin supports the cyanosis threshold response and 2
                // otherwise.
                PM.CyanosisControlVisibleState(this.IsParameterSupported(AllResponsesEnum.ZalrevelResponseSpO2CyanosisThreshold_Percent) ? 0 : 2);
            }
        }

        // To be invoked once at startup (after Connection Accepted)
        public void SetupParameters()
        {
            ParameterMaker param = ParameterMaker.sGet();

            // Both parameters live in the list named by parameterListName. Only the first gets a
            // listener, because the second is only triggered from the handler below.
            this.mPMLayoutListChanged = (ParameterDocEvent)param.createServerMirrorParameter(this.parameterListName, "SAPS_layoutListChanged", ParameterType.INTEGER, SendBehavior.CHAIN);
            this.mPMLayoutListChanged.AddEventListener(new System.ComponentModel.PropertyChangedEventHandler(this.PMLayoutListChangedEvent));
            
            this.mPMLayoutListChangedOnServer = (ParameterDocEvent)param.createServerMirrorParameter(this.parameterListName, "SAPS_layoutListChangedOnServer", ParameterType.INTEGER, SendBehavior.CHAIN);

            // The component's own parameters are set up only if a connection has already created
            // it, so this call must follow ConnectionObtained.
            if(PM != null)
            {
                PM.setupParameters();
            }
        }

        /// <summary>
        /// Layouts are copied only when the local monitor directory exists, but the server is
        /// signalled either way. That signal needs SetupParameters to have run first, since it
        /// creates the parameter.
        /// </summary>
        private void PMLayoutListChangedEvent(object sender, EventArgs args)
        {
            String localDirectory = ObsaVex.FolderManager.get().getLocalMonitorFileDirectory();            
            if (System.IO.Directory.Exists(localDirectory))
            {
                ObsaVex.SessionManager.get().copyLayoutsToServer(localDirectory);
            }

            this.mPMLayoutListChangedOnServer.TriggerEvent(this, null);
        }

        #endregion
	    
        #region Attributes    
        /// <summary>
        /// Hands the component the native window handle of the wrapped control. Reading Handle
        /// creates that handle if it does not exist yet.
        /// </summary>
        protected internal class ZalrevelWndManager : IWndManager
        {
            private Control m_Control;
            public ZalrevelWndManager(Control ctr)
            {
                m_Control = ctr;
            }

            public IntPtr GetExternFrame()
            {
                return m_Control.Handle;
            }
        }
        #endregion
	}
}
