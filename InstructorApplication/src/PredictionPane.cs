/*
 * Hosts a native prediction component inside a plain WinForms Control. When a connection arrives,
 * an adapter is created with a WndManager that supplies the control's window handle as the
 * external frame. The same step sets up the PredictionTrendChangeAnalyzer singleton and subscribes
 * to its attention requests. SetupParameters starts the analysis and PrepareToClose stops it,
 * while resizing stretches the adapter's window above the control's top edge.
 */
using System;
using System.Windows.Forms;
using NetClientLib;
using Zalrevel.ParameterPrediction;
using Zalrevel.ScenarioFileLib;
using NetDataLib;
using ObsaVex;
using ElteNo;
using ElteNoWPF;

namespace InstructorApplication
{
    class PredictionPane : PaneBase, IParameterContainer, IWinFormsPane
    {
        /// <summary>
        /// Calls CreateControl on construction so that a handle can exist before GetExternFrame
        /// reads it; GetExternFrame reports through the warning manager if IsHandleCreated is
        /// false.
        /// </summary>
        private class WndManager : IWndManager
        {
            private Control m_Control;
            public WndManager(Control ctr)
            {
                m_Control = ctr;
                m_Control.CreateControl();
            }
            public IntPtr GetExternFrame()
            {
                ClientWarningManager.get().reportAssert(m_Control.IsHandleCreated, "PredictionWnd.GetExternFrame");
                return m_Control.Handle;
            }
        }
        public Control Control
        {
            get
            {
                return control;
            }
        }

        private Control control = new Control();
        private IMfcComponentAdapter adapter;

        public PredictionPane(System.Windows.Forms.Form parent)
        {
            this.ContentId = "Prediction";

            control.Resize += new EventHandler(OnResize);
        }

        /// <summary>
        /// Example: height 450 gives 450/9.0 = 50, plus 2 = 52, so the window goes at y = -52 with
        /// height 502 and its top 52 pixels lie above the control. The int cast truncates, so
        /// height 100 gives 11 + 2 = 13. No resize happens before an adapter exists.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            var h = control.Height;
            var offset = (int)(h / 9.0) + 2;

            if (adapter != null)
            {
                adapter.resizeWindow(0, -offset, control.Width, control.Height + offset);
            }
        }


        #region IParameterContainer

        public void ConnectionObtained(INetClient con)
        {
            try
            {
                // Failures here are reported rather than rethrown; if adapter creation throws,
                // adapter stays null and OnResize skips resizing.
                adapter = MfcComponentAdapter.CreateInstance(new WndManager(Control), con);

                PredictionTrendChangeAnalyzer.get().Setup();

                var t = PredictionTrendChangeAnalyzer.get() as INeedAttentionInterface;
                if (t != null)
                {
                    t.NeedAttention += NeedAttentionEventHandler;
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "PredictionWnd.ConnectionObtained: " + e.Message);
            }
        }

        public void SetupParameters()
        {
            PredictionTrendChangeAnalyzer.get().StartAnalyzing();
        }

        public void SetPaused(bool paused)
        {

        }

        public void PrepareToClose()
        {
            PredictionTrendChangeAnalyzer.get().StopAnalyzing();
        }
        #endregion

        #region IPaneContent
        public void UpdateGUIFromCapabilities()
        {
        }
        #endregion
    }
}
