/*
 * Shows a popup that summarises the active oxygen mask and up to three nebulizers. The constructor
 * adds the sub-controls in a fixed order: the oxygen flow control at index 0, then three hidden
 * nebulizer slots at indexes 1 to 3, and forwards all their menu clicks through MenuClick.
 * masksUpdated, flowUpdated and nebulizersUpdated take in new data, refresh the sub-controls and
 * call statusChanged(true). masksUpdated and nebulizersUpdated then call setLayout, which builds
 * the header from activeOxygen and from how many nebulizer slots are visible. Slot visibility is
 * the only record of which nebulizers are in use, and NebulizerCount reads it back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrevel.Events.Models;
using NetClientLib;
using NetParamLibCS;
using NetRpcLib;
using ObsaVex;
using Microsoft.Samples;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;

namespace ElteNo
{
    public partial class MaskPopUp : ResizablePopUp
    {
        /// <summary>
        /// This fixed number of nebulizer slots is created once; nebulizersUpdated only hides and
        /// refills them.
        /// </summary>
        private const int maxNrNebulizers = 3;
        /// <summary>
        /// Holds the therapy only while a real mask is set; null means no oxygen section is shown.
        /// </summary>
        private OxygenTherapyComposite activeOxygen = null;
        /// <summary>
        /// This works only because the constructor adds the oxygen control first.
        /// </summary>
        public OxygenFlowInfoControl oxygenFlowInfoControl { get { return subControls[0] as OxygenFlowInfoControl; } }
        /// <summary>
        /// The index is shifted by one past the oxygen control, so index 0 gives subControls[1].
        /// </summary>
        public NebulizerInfoControl nebulizerInfoControl(int index) { return index > maxNrNebulizers ? null : subControls[index+1] as NebulizerInfoControl; }
        /// <summary>
        /// Raised for edit and stop oxygen clicks and for nebulizer menu clicks alike.
        /// </summary>
        public event EventHandler MenuClick;



        public MaskPopUp()
        {
            // The control starts hidden until masksUpdated reports a mask.
            OxygenFlowInfoControl oxygenFlowInfoControl = new OxygenFlowInfoControl();
            oxygenFlowInfoControl.EditOxygenEvent += new OxygenFlowInfoControl.EditOxygenEventHandler(InternalMenuClick);
            oxygenFlowInfoControl.StopOxygenEvent += new OxygenFlowInfoControl.StopOxygenEventHandler(InternalMenuClick);
            oxygenFlowInfoControl.Visible = false;
            AddSubControl(oxygenFlowInfoControl);

            for (int i = 0; i < maxNrNebulizers; i++)
            {
                NebulizerInfoControl nebulizerInfoControl = new NebulizerInfoControl();
                nebulizerInfoControl.Visible = false;
                nebulizerInfoControl.menuClick += new EventHandler(InternalMenuClick);
                // The width is the curved panel's inner width after its margins, side arrow and
                // two more pixels are subtracted.
                nebulizerInfoControl.Size = new Size(mainCurvedPanel.Width - mainCurvedPanel.LeftMargin - mainCurvedPanel.RightMargin - mainCurvedPanel.SideArrowSize - 2, 10);
                AddSubControl(nebulizerInfoControl);
            }

            InitializeComponent();

            this.Visible = true;

            base.GenericEventRegister(popUpEventsMenu);
        }

        private void InternalMenuClick(Object sender, EventArgs args)
        {
            // A handler must be attached before any sub-control menu is used, because the event is
            // raised without a null check.
            MenuClick(sender, args);
        }

        /// <summary>
        /// Recounted on every access, so it always matches the current slot visibility.
        /// </summary>
        private int NebulizerCount
        {
            get
            {
                int count = 0;
                foreach (ResizablePopupInfoControl rpic in subControls)
                {
                    NebulizerInfoControl nebul = rpic as NebulizerInfoControl;
                    if (nebul != null && nebul.Visible) count++;
                }

                return count;
            }
        }

        protected void setLayout()
        {
            String text = "";
            Image newImage = null;

            // The header priority is the mask name, then "Nebulizer", and otherwise the popup is
            // hidden.
            if (activeOxygen != null)
            {
                newImage = VentilationAndOxygenTherapyDialog.getOxygenMaskImage(activeOxygen.MaskType);
                text += Translator.gettextTranslate(VentilationAndOxygenTherapyDialog.getOxygenMaskNameByType(activeOxygen.MaskType), false);
                this.Visible = true;
            }
            else if (NebulizerCount > 0)
            {
                text += Translator.gettextTranslate("Nebulizer", false);
                this.Visible = true;
            }
            else
            {
                this.Visible = false;
            }

            if (NebulizerCount > 1)
            {
                text += " (" + NebulizerCount.ToString() + ")";
            }

            oxygenFlowInfoControl.Visible = activeOxygen != null;
            // The separator under the oxygen line appears only when nebulizer lines follow it.
            oxygenFlowInfoControl.showSeparator(NebulizerCount > 0);

            if (SubControlCount < 2 && activeOxygen == null)
            {
                newImage = Translator.drugImageTranslate("RouteNebulizedButton");
            }

            ChangeHeaderAndImage(text, newImage);

            if (activeOxygen != null)
            {
                oxygenFlowInfoControl.updateOxygenFlowInfo(activeOxygen.Flow);
            }

            this.doLayout();
        }

        private void updateNebulizerMode()
        {
            foreach (ResizablePopupInfoControl rpic in subControls)
            {
                NebulizerInfoControl nebul = rpic as NebulizerInfoControl;
                if (nebul != null)
                {
                    // Three visible nebulizers switch every slot to one line; one or two keep two
                    // lines.
                    if (NebulizerCount > 2)
                    {
                        nebul.presentationMode = NebulizerInfoControl.PresentationMode.ONE_LINE_MODE;
                    }
                    else
                    {
                        nebul.presentationMode = NebulizerInfoControl.PresentationMode.TWO_LINE_MODE;
                    }
                }
            }
        }


        public void masksUpdated(OxygenTherapyComposite otc)
        {
            // MaskNoMask is handled the same as null, which clears the oxygen section.
            if (otc != null && otc.MaskType != OxygenTherapy.MaskNoMask)
            {
                activeOxygen = otc;
                oxygenFlowInfoControl.updateOxygenFlowInfo(otc.Flow);
                oxygenFlowInfoControl.Visible = true;
            }
            else
            {
                activeOxygen = null;
                oxygenFlowInfoControl.Visible = false;
            }

            setLayout();

            statusChanged(true);
        }

        /// <summary>
        /// This does not call setLayout, so the header stays as it is; the stored flow changes only
        /// while a mask is active, but the displayed flow is updated either way.
        /// </summary>
        public void flowUpdated(double flow)
        {
            if (activeOxygen != null)
            {
                activeOxygen.Flow = flow;
            }

            statusChanged(true);
            oxygenFlowInfoControl.updateOxygenFlowInfo(flow);
        }


        public void nebulizersUpdated(object sender, EventArgs args)
        {
            NebulizerInfo[] infos = NetClientManager.sGet().getActiveNebulizers();

            // This only shows the popup; hiding it when there are no nebulizers is left to
            // setLayout.
            if (infos.Length > 0)
            {
                this.Visible = true;
            }

            // All slots are cleared first so nebulizers from the previous update do not remain
            // visible.
            for (int i = 0; i < maxNrNebulizers; i++)
            {
                subControls[i + 1].Visible = false;
            }

            // The loop index matches the subControls index directly. An entry with no known
            // concentration leaves its slot hidden, so later nebulizers keep their own slots.
            for (int i = 1; i <= infos.Length; i++)
            {
                NebulizerInfo info = infos[i - 1];
                Concentration conc = DrugManager.get().AllDrugs.getConcentration(info.indexKey);

                if (conc != null)
                {
                    NebulizerInfoControl nebul = subControls[i] as NebulizerInfoControl;
                    if (nebul != null)
                    {
                        nebul.indexKey = info.indexKey;
                        nebul.Visible = true;

                        // if the dose is -1 it´s a continous dose, which is shown as the text "continuous" not as -1.000
                        if (info.dose.value == -1)
                        {
                            nebul.updateNebulizerInfo(conc.getDrug().getTranslatedName(), NetParamLibCS.CultureConverter.translate("continuous"));   
                        }
                        // normal case
                        else
                        {
                            nebul.updateNebulizerInfo(conc.getDrug().getTranslatedName(), info.dose.ToString(conc.getDoseDecimals()));
                        }
                        
                        nebul.showSeparator(i < NebulizerCount);
                    }
                }
            }

            // This runs after all visibility is set, because the mode depends on the final count.
            updateNebulizerMode();

            // The image is hidden as soon as more than one nebulizer is listed.
            if (NebulizerCount > 1)
                ShowImage = false;
            else
                ShowImage = true;
            statusChanged(true);

            setLayout();
        }
    }

}
