/*
 * Drives a single media-transfer dialog for radiology, multimedia and lab results from
 * server-mirrored parameters. After get creates the instance, SetupParameters has to run: order
 * events open the dialog on a given tab, a per-region x-ray value dropping to 0 refreshes the
 * unsent image list, status-change events reload the matching sent-file list, and the
 * simulation-start flag turning false resets the dialog. ShowDialog reloads all three sent lists
 * and, in patient case mode, builds the available x-ray images from patient-state parameters
 * before showing the form.
 */
using Zalrevel.Startup;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ObsaVex;
using NetClientLib;
using NetParamLibCS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElteNo
{

    public sealed class MediaTransferManager
    {
        /// <summary>
        /// Created by the first get call that supplies a service; later calls reuse it.
        /// </summary>
        private static MediaTransferManager instance;
        private static String ParameterListName = SessionManager.GetApplicationParameterListName("CL");
        /// <summary>
        /// Field initializers run when the instance is constructed, so XRayManager.get and
        /// ParameterMaker.sGet are called during the first get.
        /// </summary>
        private XRayManager XRayManager = XRayManager.get();
        private ParameterMaker pm = ParameterMaker.sGet();
        private ParameterDocEvent orderXray;
        private ParameterDocEvent orderMedia;
        private ParameterDocEvent orderLabs;
        private ParameterDocEvent xrayStatusChanged;
        private ParameterDocEvent otherFileStatusChanged;
        private ParameterDocEvent labStatusChanged;
        /// <summary>
        /// Holds a non-zero value only for the duration of SetRadiologyRegions.
        /// </summary>
        private ParameterDocValue<int> radiologyRegions;
        private ParameterVariableInteger neckXRayEvent;
        private ParameterVariableInteger chestXRayEvent;
        private ParameterVariableInteger abdomenXRayEvent;
        private ParameterVariableInteger pelvisXRayEvent;
        private ParameterVariableInteger upperArmXRayEvent;
        private ParameterVariableInteger lowerArmXRayEvent;
        private ParameterVariableInteger femurXRayEvent;
        private ParameterVariableInteger lowerLegXRayEvent;
        private ParameterVariableString xrayAllImages;
        private ParameterVariableDouble patientAge;
        private ParameterVariableEnum hasIntubation;
        private ParameterVariableInteger placeChestTubeRight;
        private ParameterVariableInteger placeChestTubeLeft;
        private ParameterVariableInteger hasNasoGastricTube;
        private ParameterVariableInteger hasOroGastricTube;
        /// <summary>
        /// Backs CurrentSimulationTime.
        /// </summary>
        private ParameterVariableInteger secondsVariable;
        /// <summary>
        /// Created once in the constructor and reused for every show and hide.
        /// </summary>
        private ImplementedMediaTransferDialog dialog;
        private ParameterDocEventBool sessionStart;

        private MediaTransferManager(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            dialog = new ImplementedMediaTransferDialog(lleapEventHubHandlerService);
        }

        /// <summary>
        /// Requires the service only for the first call; later calls ignore it.
        /// </summary>
        public static MediaTransferManager get(LleapEventHubHandlerService lleapEventHubHandlerService = null)
        {
            if (instance == null && lleapEventHubHandlerService == null)
            {
                throw new Exception("You have to provide a LleapEventHubHandlerService instance for first use");
            }

            if (instance == null)
            {
                instance = new MediaTransferManager(lleapEventHubHandlerService);
            }
            return instance;
        }

        public void setOwner(System.Windows.Forms.Form parent)
        {
            dialog.Owner = parent;
        }

        /// <summary>
        /// In patient case mode this reads the mirrored parameters, so SetupParameters must already
        /// have run. Intubation counts for any non-zero value, each chest tube only for exactly 1,
        /// and a gastric tube if either kind is 1. Example: naso-gastric 1 and oro-gastric 0 gives
        /// true, and a right chest tube value of 2 gives false.
        /// </summary>
        public void ShowDialog()
        {
            List<MediaDataRadiology> mediaListRadiology = ImplementedMediaTransferDialog.CreateMediaListRadiology();
            List<MediaDataMultimedia> mediaListMultimedia = ImplementedMediaTransferDialog.CreateMediaListMultimedia();
            List<MediaDataLabresults> mediaListLabresults = ImplementedMediaTransferDialog.CreateMediaListLabresults();
            dialog.SetSentFiles(mediaListRadiology, mediaListMultimedia, mediaListLabresults);

            if (StartupLib.IsPatientCaseMode)
            {
                // The (int) cast truncates the age toward zero, so 4.9 becomes 4.
                string orderedXrays = dialog.UpdateOrderedXrays(xrayAllImages.paramValue);
                dialog.updateUnsentList(XRayManager.getImages(orderedXrays,
                      (int)patientAge.paramValue,
                      hasIntubation.paramValue != 0,
                      placeChestTubeRight.paramValue == 1,
                      placeChestTubeLeft.paramValue == 1,
                      hasOroGastricTube.paramValue == 1 || hasNasoGastricTube.paramValue == 1));
            }

            // Form.Show returns immediately, so the dialog is modeless despite this method's name.
            dialog.Show();
        }

        public void OnHideMainWindow()
        {
            if (dialog != null)
            {
                dialog.OnHideMainWindow();
            }
        }

        /// <summary>
        /// The tab is chosen after Show, whereas the order handlers choose it before showing.
        /// </summary>
        public void ShowLabDialog()
        {
            ShowDialog();
            dialog.SetSelectedTab(MediaTransferDialog.TabType.TABTYPE_LABRESULTS);
        }

        public void HideDialog()
        {
            dialog.Hide();
        }

        /// <summary>
        /// Pulses the value: it is set, orderXray is triggered, and the value is reset to 0. The
        /// regions therefore accompany only that single trigger.
        /// </summary>
        public void SetRadiologyRegions(int regions)
        {
            radiologyRegions.paramValue = regions;
            orderXray.TriggerEvent(null, null);
            radiologyRegions.paramValue = 0;
        }

        /// <summary>
        /// Every parameter is created under ParameterListName, and the casts assume the types
        /// listed in the fields. The dialog is reset for a new patient once all listeners are
        /// attached.
        /// </summary>
        public void SetupParameters()
        {
            orderXray = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "orderXray", ParameterType.CLIENT_TO_SERVER_BASELINE);
            orderXray.AddEventListener(XrayOrdered);

            orderMedia = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "orderMedia", ParameterType.CLIENT_TO_SERVER_BASELINE);
            orderMedia.AddEventListener(MediaOrdered);

            orderLabs = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "orderLabs", ParameterType.CLIENT_TO_SERVER_BASELINE);
            orderLabs.AddEventListener(LabsOrdered);

            radiologyRegions = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "radiologyRegions", ParameterType.CLIENT_TO_SERVER_BASELINE);

            // All eight region parameters share one listener, which tells them apart only through
            // sender.
            neckXRayEvent = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "neckXRayEvent", ParameterType.SERVER_TO_CLIENT_BASELINE);
            neckXRayEvent.AddValueListener(xrayEventStateChanged);

            chestXRayEvent = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "chestXRayEvent", ParameterType.SERVER_TO_CLIENT_BASELINE);
            chestXRayEvent.AddValueListener(xrayEventStateChanged);

            abdomenXRayEvent = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "abdomenXRayEvent", ParameterType.SERVER_TO_CLIENT_BASELINE);
            abdomenXRayEvent.AddValueListener(xrayEventStateChanged);

            pelvisXRayEvent = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "pelvisXRayEvent", ParameterType.SERVER_TO_CLIENT_BASELINE);
            pelvisXRayEvent.AddValueListener(xrayEventStateChanged);

            upperArmXRayEvent = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "upperArmXRayEvent", ParameterType.SERVER_TO_CLIENT_BASELINE);
            upperArmXRayEvent.AddValueListener(xrayEventStateChanged);

            lowerArmXRayEvent = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "lowerArmXRayEvent", ParameterType.SERVER_TO_CLIENT_BASELINE);
            lowerArmXRayEvent.AddValueListener(xrayEventStateChanged);

            femurXRayEvent = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "femurXRayEvent", ParameterType.SERVER_TO_CLIENT_BASELINE);
            femurXRayEvent.AddValueListener(xrayEventStateChanged);

            lowerLegXRayEvent = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "lowerLegXRayEvent", ParameterType.SERVER_TO_CLIENT_BASELINE);
            lowerLegXRayEvent.AddValueListener(xrayEventStateChanged);

            // Read on demand by ShowDialog and xrayEventStateChanged; no listener is attached.
            xrayAllImages = (ParameterVariableString)pm.createServerMirrorParameter(ParameterListName, "xrayAllImages", ParameterType.SERVER_TO_CLIENT_BASELINE);

            secondsVariable = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "seconds", ParameterType.SERVER_TO_CLIENT_BASELINE);

            patientAge = (ParameterVariableDouble)pm.createServerMirrorParameter(ParameterListName, "patientAge", ParameterType.SERVER_TO_CLIENT_BASELINE);

            hasIntubation = (ParameterVariableEnum)pm.createServerMirrorParameter(ParameterListName, "hasIntubation", ParameterType.SERVER_TO_CLIENT_BASELINE);

            placeChestTubeRight = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "placeChestTubeRight", ParameterType.SERVER_TO_CLIENT_BASELINE);
            placeChestTubeLeft = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "placeChestTubeLeft", ParameterType.SERVER_TO_CLIENT_BASELINE);

            hasNasoGastricTube = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "hasNasoGastricTube", ParameterType.SERVER_TO_CLIENT_BASELINE);
            hasOroGastricTube = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "hasOroGastricTube", ParameterType.SERVER_TO_CLIENT_BASELINE);

            xrayStatusChanged = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Scenario XRay Status Changed", ParameterType.CLIENT_TO_SERVER_BASELINE);
            xrayStatusChanged.AddEventListener(onXRayChanged);
            otherFileStatusChanged = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Scenario Other File Status Changed", ParameterType.CLIENT_TO_SERVER_BASELINE);
            otherFileStatusChanged.AddEventListener(onOtherFileChanged);
            labStatusChanged = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Scenario Lab Status Changed", ParameterType.CLIENT_TO_SERVER_BASELINE);
            labStatusChanged.AddEventListener(onLabChanged);

            sessionStart = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Started Simulation", ParameterType.CLIENT_TO_SERVER_BASELINE);
            sessionStart.AddValueListener(sessionStarted);

            dialog.prepareForNewPatient();
        }

        /// <summary>
        /// Only a change to false resets the dialog; a change to true leaves it as it is.
        /// </summary>
        private void sessionStarted(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (!sessionStart.paramValue)
            {
                dialog.prepareForNewPatient();
            }
        }

        /// <summary>
        /// The tab is selected before ShowDialog reloads the lists and shows the form.
        /// </summary>
        private void XrayOrdered(object sender, EventArgs args)
        {
            dialog.SetSelectedTab(MediaTransferDialog.TabType.TABTYPE_RADIOLOGY);
            ShowDialog();
        }

        private void MediaOrdered(object sender, EventArgs args)
        {
            dialog.SetSelectedTab(MediaTransferDialog.TabType.TABTYPE_MULTIMEDIA);
            ShowDialog();
        }

        private void LabsOrdered(object sender, EventArgs args)
        {
            dialog.SetSelectedTab(MediaTransferDialog.TabType.TABTYPE_LABRESULTS);
            ShowDialog();
        }

        /// <summary>
        /// A sender that is not an integer parameter is ignored. When any region returns to 0, the
        /// unsent list is rebuilt from all ordered x-rays, using the same patient-state flags as
        /// ShowDialog.
        /// </summary>
        private void xrayEventStateChanged(object sender, EventArgs args)
        {
            ParameterVariableInteger paramToCheck = sender as ParameterVariableInteger;
            if (paramToCheck != null && paramToCheck.paramValue == 0) // Radiology done
            {
                string orderedXrays = dialog.UpdateOrderedXrays(xrayAllImages.paramValue);
                dialog.updateUnsentList(XRayManager.getImages(orderedXrays,
                      (int)patientAge.paramValue,
                      hasIntubation.paramValue != 0,
                      placeChestTubeRight.paramValue == 1,
                      placeChestTubeLeft.paramValue == 1,
                      hasOroGastricTube.paramValue == 1 || hasNasoGastricTube.paramValue == 1));
            }
        }

        /// <summary>
        /// Reloads only the radiology sent list, through the one-argument SetSentFiles overload;
        /// the other two tabs are left unchanged.
        /// </summary>
        private void onXRayChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            dialog.SetSentFiles(ImplementedMediaTransferDialog.CreateMediaListRadiology());
        }

        private void onOtherFileChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            dialog.SetSentFiles(ImplementedMediaTransferDialog.CreateMediaListMultimedia());
        }

        private void onLabChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            dialog.SetSentFiles(ImplementedMediaTransferDialog.CreateMediaListLabresults());
        }

        /// <summary>
        /// The "seconds" parameter exists only after SetupParameters, so reading this earlier
        /// throws a null reference.
        /// </summary>
        public int CurrentSimulationTime
        {
            get
            {
                return secondsVariable.paramValue;
            }
        }
    }
}
