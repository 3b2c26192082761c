/*
 * Base class for wizard steps that must stop when another client starts a session. The first
 * instance built starts parameter updates and attaches a static handler that clears the shared
 * detection flag when no session is ongoing. Every instance also attaches its own handler: when a
 * session starts while this client is not master, that handler forces a stop and moves on. Stop
 * and the finalizer detach the instance handler.
 */
using Zalrevel.Startup;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;

namespace Zalrevel.Startup
{
    public abstract class InterruptibleTaskViewModel : WizardStep
    {
        /// <summary>
        /// Static, so the one-time setup runs once per process however many steps are built.
        /// </summary>
        private static bool inited = false;
        private static bool detectedSessionStartedByOtherIA = false;

        public InterruptibleTaskViewModel(
            LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            if (!inited)
            {
                StartupLib.StartParameterUpdate(10);
                ObsaVex.SessionManager.SessionStateUpdated += new ObsaVex.SessionManager.SessionStateHandler(HandleNoSession);
                inited = true;
            }
            ObsaVex.SessionManager.SessionStateUpdated += new ObsaVex.SessionManager.SessionStateHandler(SessionManager_SessionStateUpdated);
        }

        ~InterruptibleTaskViewModel()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            ObsaVex.SessionManager.SessionStateUpdated -= new ObsaVex.SessionManager.SessionStateHandler(SessionManager_SessionStateUpdated);
        }

        static void HandleNoSession(bool sessionIsOngoing)
        {
            if (!sessionIsOngoing)
            {
                DetectedSessionStartedByOtherIA = false;
            }
        }

        void SessionManager_SessionStateUpdated(bool sessionIsOngoing)
        {
            if (sessionIsOngoing && !ObsaVex.SessionManager.get().isMasterClient())
            {
                // The static flag lets only the first instance that sees the session react. It
                // stays set until a no-session event clears it.
                if (!DetectedSessionStartedByOtherIA)
                {
                    DetectedSessionStartedByOtherIA = true;
                    StartSessionViewModel.CloseFormIfAny();
                    Stop(StopMethod.Forced);
                    Next();
                }
            }
        }

        public override void Stop(StopMethod reason)
        {
            base.Stop(reason);
            ObsaVex.SessionManager.SessionStateUpdated -= new ObsaVex.SessionManager.SessionStateHandler(SessionManager_SessionStateUpdated);
        }

        public static bool DetectedSessionStartedByOtherIA
        {
            get { return detectedSessionStartedByOtherIA; }
            set { detectedSessionStartedByOtherIA = value; }
        }
    }
}
