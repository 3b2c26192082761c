/*
 * Shows a dialog where the user picks one ventilation or oxygen device and, optionally, an oxygen
 * flow of 0 to 15 L/min. The constructor builds the controls, hides the Venturi concentration
 * panel and loads the controls from the given device and flow. Only after that do device changes
 * update the Venturi panel, the flow checkbox and the default flow. The shared flag
 * flowManuallyChanged decides whether choosing a device overwrites the slider with that device's
 * default. When the form closes, updateStatus turns the checked buttons into an OxygenTherapy
 * value and a log text, which the caller reads through the getters together with getFlow. Static
 * helpers map an OxygenTherapy value to a translated name and an image, and list label texts for
 * translation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using SapsCommonResources;
using ObsaVex;

namespace ElteNo {
   /// <summary>
   /// Results are read through getOxygenTherapy, getLogString and getFlow. The private fields at
   /// the end hold the state that the event handlers share between calls.
   /// </summary>
   public class VentilationAndOxygenTherapyDialog : Lleap.Ui.Base.Bases.Forms.LleapBaseForm {

      /// <summary>
      /// Constructor flow: -1 means no oxygen flow; any other value must fit the track bar's 0–15
      /// range.
      /// </summary>
      public VentilationAndOxygenTherapyDialog(OxygenTherapy oxygenTherapy, int flow, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService) {

         lastClickedTick = System.DateTime.Now;
         // Creates the controls and attaches their handlers. The designer value of 12 is assigned
         // to the track bar before its ValueChanged handler is attached, so that assignment leaves
         // flowManuallyChanged false.
         InitializeComponent();
         // VenturiNotSelected is checked first so showVenturies(true) can later tell that no
         // concentration was picked and fall back to 36%.
         VenturiNotSelected.Checked = true;
         // venturies_show starts true, so this call really runs: it hides VenturiPanel and shrinks
         // the form by the panel height. If it were skipped, the next showVenturies(true) would
         // return early and the form would not grow.
         showVenturies(false);
         // initDialog shows this button again for any starting device other than MaskNoMask.
         RemoveButton.Visible = false;

         // This must run after InitializeComponent. It also clears the initializing flag, which
         // until then keeps Mask_CheckedChanged from changing the flow checkbox while the initial
         // device is being checked.
         initDialog(oxygenTherapy, flow);

         // Register events and controls:
         base.GenericEventRegister(MaskNormal,
            MaskPartialRebreathing, MaskReservoir, MaskNebulizer, MaskBag, MaskNasal, VenturiNotSelected, Venturi24, Venturi28, Venturi36, Venturi40, Venturi60,
            OxygenTrackBar, CancelCloseButton, OKButton, MaskVenturi, WarmOxygenCheckBox, MaskNoMask, MaskMouthToMouth,
            MaskPocketmask, MaskBVM, O2FlowCheckBox, RemoveButton, MaskVentilator, MaskCPAP, MaskBiPAP
           );
      }

      /// <summary>
      /// Returns a list with all the keywords and names used in this dialog.
      /// Used by the translation tool to add controls
      /// </summary>
      /// <returns></returns>
      public static List<string> getKeywords() {

         // Throws through checkLabelNotChanged if a label's resource key has been renamed, so the
         // list cannot silently leave out a label.
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VentilationAndOxygenTherapyDialog));
         List<string> output = new List<string>();

         // Each key is a label's resource name plus ".Text". GetString returns null for a missing
         // key, and checkLabelNotChanged turns that null into an exception.
         output.Add(checkLabelNotChanged(resources.GetString("Mask_w_BVMLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("Mask_w_nebulizerLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("MaskCPAPLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("MaskBiPAPLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("Mask_w_reservoirLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("MaskNasalLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("MaskPartialRebreathingLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("MaskSimpleLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("MaskVenturiLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("MouthToMouthLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("PocketMaskLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("BVMLabel.Text")));
         output.Add(checkLabelNotChanged(resources.GetString("VentilatorLabel.Text")));
         // The texts are looked up for the current UI culture, so the list holds whatever language
         // the resources resolve to.
         return output;
      }

      /// <summary>
      /// Static method to get the used ventilation mask if user only enters to mechanical ventilation screen without mask reselection.
      /// </summary>
      /// <returns></returns>
      public static OxygenTherapy getDefaultVentilationMask() {
         // Bag, as set in the static field below.
         return defaultVentilationMask;
      }

      /// <summary>
      /// A non-null text is passed through unchanged. An empty string is accepted, and only null
      /// throws.
      /// </summary>
      private static string checkLabelNotChanged(string labelText) {
         if (labelText == null) {
            throw new Exception("Coding error: Label has changed name, please update method getKeywords!");
         }
         return labelText;
      }

      /// <summary>
      /// Setting OxygenTrackBar.Value raises ValueChanged, which sets flowManuallyChanged to true.
      /// The flag is therefore set again explicitly after each assignment, and that order must be
      /// kept.
      /// </summary>
      private void initDialog(OxygenTherapy oxygenTherapy, int flow) {
         // Any value of 0 or more counts as an active flow. A value above 15 makes the TrackBar
         // setter throw ArgumentOutOfRangeException.
         if (flow > -1) {
            OxygenTrackBar.Value = flow;
            O2FlowCheckBox.Checked = true;
            flowManuallyChanged = true;
         } else {
            // The designer value is 12, so this assignment also raises ValueChanged. The false set
            // after it undoes the flag that handler sets.
            OxygenTrackBar.Value = 0;
            O2FlowCheckBox.Checked = false;
            flowManuallyChanged = false;
         }

         // Each case checks one device button. Because initializing is still true,
         // Mask_CheckedChanged returns at once, so neither the flow checkbox nor the default flow
         // changes. Example: MaskBag with flow -1 leaves the slider at 0 and oxygen off. In the
         // Venturi cases, VenturiCheckedChanged still runs and can apply a default flow. A value
         // not listed checks no device and keeps flowManuallyChanged as set above.
         switch (oxygenTherapy) {
            // With no device, the given flow does not count as a manual choice, so picking a
            // device later applies that device's default flow.
            case OxygenTherapy.MaskNoMask: flowManuallyChanged = false; break;
            case OxygenTherapy.MaskMouth_to_mouth: MaskMouthToMouth.Checked = true; break;
            case OxygenTherapy.MaskPocketmask: MaskPocketmask.Checked = true; break;
            case OxygenTherapy.MaskBVM: MaskBVM.Checked = true; break;
            case OxygenTherapy.MaskBag: MaskBag.Checked = true; break;
            case OxygenTherapy.MaskSimple: MaskNormal.Checked = true; break;
            // showVenturies(true) may check Venturi36 first; the next assignment then replaces it
            // with the real concentration.
            case OxygenTherapy.MaskVenturi24: showVenturies(true); MaskVenturi.Checked = true; Venturi24.Checked = true; break;
            case OxygenTherapy.MaskVenturi28: showVenturies(true); MaskVenturi.Checked = true; Venturi28.Checked = true; break;
            case OxygenTherapy.MaskVenturi36: showVenturies(true); MaskVenturi.Checked = true; Venturi36.Checked = true; break;
            case OxygenTherapy.MaskVenturi40: showVenturies(true); MaskVenturi.Checked = true; Venturi40.Checked = true; break;
            case OxygenTherapy.MaskVenturi60: showVenturies(true); MaskVenturi.Checked = true; Venturi60.Checked = true; break;
            case OxygenTherapy.MaskPartialRebreathing: MaskPartialRebreathing.Checked = true; break;
            case OxygenTherapy.Mask_w_reservoir: MaskReservoir.Checked = true; break;
            case OxygenTherapy.Mask_w_nebulizer: MaskNebulizer.Checked = true; break;
            case OxygenTherapy.MaskCPAP: MaskCPAP.Checked = true; break;
            case OxygenTherapy.MaskBiPAP: MaskBiPAP.Checked = true; break;
            case OxygenTherapy.MaskNasal: MaskNasal.Checked = true; break;
            case OxygenTherapy.MaskVentilator: MaskVentilator.Checked = true; break;
         }

         // Applied once here because O2FlowCheckBox_CheckedChanged does not fire if Checked did
         // not change.
         enableOxygenControls(O2FlowCheckBox.Checked);
         // This also holds for a value that the switch does not list.
         if (oxygenTherapy != OxygenTherapy.MaskNoMask) {
            RemoveButton.Visible = true;
         }
         initializing = false;
      }

      /// <summary>
      /// Handles both the button being checked and the button being unchecked. Checking darkens its
      /// back colour by 20 per channel and unchecking lightens it by 20, so a check followed by an
      /// uncheck restores the colour. For example, 152,151,231 becomes 132,131,211 and then
      /// returns. Color.FromArgb throws if any channel goes outside 0–255.
      /// </summary>
      private void VenturiCheckedChanged(object sender, EventArgs e) {
         // Only the six Venturi buttons attach this handler, so sender is one of them.
         RadioButton button = sender as RadioButton;
         if (button.Checked) {
            Color backColor = button.BackColor;
            Color color = Color.FromArgb(backColor.R - 20, backColor.G - 20, backColor.B - 20);
            button.BackColor = color;
            // This runs even while initializing, so choosing a concentration updates the default
            // flow.
            enableOxygen(true);
         } else {
            Color backColor = button.BackColor;
            Color color = Color.FromArgb(backColor.R + 20, backColor.G + 20, backColor.B + 20);
            button.BackColor = color;
         }
      }

      /// <summary>
      /// Fires for the button that was unchecked and for the one that was checked, so it reads the
      /// current state of all buttons and not the sender.
      /// </summary>
      private void Mask_CheckedChanged(object sender, EventArgs e) {
         if (initializing) {
            return;
         }
         // This runs first so that, on a switch to Venturi, the 36% fallback is already checked
         // when enableOxygen below reads the concentration.
         if (MaskVenturi.Checked) {
            showVenturies(true);
         } else {
            showVenturies(false);
         }

         // Pocket mask, BVM and Bag keep the user's flow checkbox state; every other device turns
         // oxygen on.
         if (MaskMouthToMouth.Checked) { //Mouth-to-mouth completely without O2
            // Unchecking the box raises O2FlowCheckBox_CheckedChanged, which disables the slider
            // and the warming checkbox. enableOxygen(false) then disables the box itself, so it
            // cannot be turned back on until another device is chosen.
            O2FlowCheckBox.Checked = false;
            enableOxygen(false);
         } else if (MaskPocketmask.Checked) {
            // This enables the flow checkbox again, since a previous mouth-to-mouth choice
            // disabled it. It sets 0 L/min if the flow was not set by hand, and leaves the
            // checkbox as the user left it.
            enableOxygen(true);
         } else if (MaskBVM.Checked) {
            enableOxygen(true);
         } else if (MaskBag.Checked) {
            enableOxygen(true);
         } else {
            // MaskNoMask also falls into this branch, so checking it, as RemoveButton does, turns
            // the flow checkbox on. enableOxygen then finds no matching device and leaves the
            // slider as it is. Setting Checked to a value it already has raises no event.
            O2FlowCheckBox.Checked = true;
            enableOxygen(true);
         }
         // OK becomes enabled on the first device change after initialization.
         OKButton.Enabled = true;
      }

      /// <summary>
      /// Sets the default flow in L/min for the checked device. setDefaultOxygenFlow only applies
      /// it while the user has not moved the track bar.
      /// </summary>
      private void enableOxygen(Boolean enable) {

         // With enable false this is the only effect. The slider keeps its value, and its enabled
         // state follows O2FlowCheckBox.Checked through O2FlowCheckBox_CheckedChanged.
         O2FlowCheckBox.Enabled = enable;
         if (enable) {
            if (MaskMouthToMouth.Checked) {
               setDefaultOxygenFlow(0);
            } else if (MaskPocketmask.Checked) {
               setDefaultOxygenFlow(0);
            } else if (MaskBVM.Checked) {
               setDefaultOxygenFlow(12);
            } else if (MaskBag.Checked) {
               setDefaultOxygenFlow(12);
            } else if (MaskNormal.Checked) {
               setDefaultOxygenFlow(6);
            } else if (MaskVenturi.Checked) {
               // Example: 24, 28 or 36% gives 6 L/min; 40 or 60% gives 12 L/min.
               if (Venturi24.Checked) {
                  setDefaultOxygenFlow(6);
               }
               // These are separate ifs, but the concentration buttons share VenturiPanel, so at
               // most one is checked and at most one call runs. None runs while VenturiNotSelected
               // is the checked button.
               if (Venturi28.Checked) {
                  setDefaultOxygenFlow(6);
               }
               if (Venturi36.Checked) {
                  setDefaultOxygenFlow(6);
               }
               if (Venturi40.Checked) {
                  setDefaultOxygenFlow(12);
               }
               if (Venturi60.Checked) {
                  setDefaultOxygenFlow(12);
               }
            } else if (MaskPartialRebreathing.Checked) {
               setDefaultOxygenFlow(12);
            } else if (MaskReservoir.Checked) {
               setDefaultOxygenFlow(12);
            } else if (MaskNebulizer.Checked) {
               setDefaultOxygenFlow(6);
            } else if (MaskCPAP.Checked) {
               setDefaultOxygenFlow(6);
            } else if (MaskBiPAP.Checked) {
               setDefaultOxygenFlow(6);
            } else if (MaskNasal.Checked) {
               // Example: choosing a nasal cannula after a simple mask moves the slider from 6 to
               // 2, but only while flowManuallyChanged is false.
               setDefaultOxygenFlow(2);
            } else if (MaskVentilator.Checked) {
               setDefaultOxygenFlow(12);
            }

         }
      }

      /// <summary>
      /// Only the flow slider, the warming checkbox and the flow label are switched; the device
      /// buttons stay usable.
      /// </summary>
      private void enableOxygenControls(Boolean enable) {
         OxygenTrackBar.Enabled = enable;
         WarmOxygenCheckBox.Enabled = enable;
         OxygenFlowLevelLabel.Enabled = enable;
      }

      /// <summary>
      /// The resize uses VenturiPanel.Bounds.Height, which does not change with visibility, so a
      /// grow and a later shrink cancel out.
      /// </summary>
      private void showVenturies(bool show) {
         // This guard stops the form from growing or shrinking twice. For example, a 400 px form
         // with an 80 px panel becomes 480 px once, not 560 px.
         if (show == venturies_show) {
            return;
         }
         if (show) {
            VenturiPanel.Visible = true;
            if (VenturiNotSelected.Checked) {
               // This raises VenturiCheckedChanged for both buttons. It recolours them and may
               // apply a default flow if a device is already checked.
               Venturi36.Checked = true;
            }
            Size = new Size(Size.Width, Size.Height + VenturiPanel.Bounds.Height);
         } else {
            VenturiPanel.Visible = false;
            Size = new Size(Size.Width, Size.Height - VenturiPanel.Bounds.Height);
         }
         venturies_show = show;
      }

      private void OxygenTrackBar_ValueChanged(object sender, EventArgs e) {
         // Example: a value of 6 shows "6" followed by the translated "L/min" suffix.
         string s = OxygenTrackBar.Value.ToString() + Translator.gettextTranslate("DONT_TRANSLATE: L/min", false);
         OxygenFlowLevelLabel.Text = s;
         // Any change, including changes made in code, marks the flow as manual. Code that sets a
         // default must reset this flag afterwards.
         flowManuallyChanged = true;
      }

      /// <summary>
      /// When the form is shown modally, setting DialogResult closes it. That raises FormClosing,
      /// which runs updateStatus.
      /// </summary>
      private void OKButton_Click(object sender, EventArgs e) {
         DialogResult = DialogResult.OK;
      }

      private void CancelButton_Click(object sender, EventArgs e) {
         DialogResult = DialogResult.Cancel;
      }

      private void RemoveButton_Click(object sender, EventArgs e) {
         // Checking MaskNoMask makes updateStatus, which runs on FormClosing, report
         // OxygenTherapy.MaskNoMask.
         MaskNoMask.Checked = true;
         DialogResult = DialogResult.OK;
         Close();
      }

      private void OxygenTherapyDialog_FormClosing(object sender, FormClosingEventArgs e) {
         // This runs on every close (OK, Cancel, Escape, Remove or double-click), so the getters
         // always reflect the controls at closing time. The caller decides from DialogResult
         // whether to use them.
         updateStatus();
      }

      /// <summary>
      /// Only valid after the form has closed, because updateStatus runs on FormClosing.
      /// </summary>
      public OxygenTherapy getOxygenTherapy() {
         return oxygenTherapy;
      }

      /// <summary>
      /// This is filled by updateStatus and stays empty until the form starts closing.
      /// </summary>
      public string getLogString() {
         return logString;

      }

      /// <summary>
      /// This reads the controls directly, so unlike the other getters it does not depend on
      /// updateStatus having run.
      /// </summary>
      public int getFlow() {
         // -1 is the same "no oxygen flow" value the constructor accepts.
         if (O2FlowCheckBox.Checked == true) {
            return OxygenTrackBar.Value;
         } else {
            return -1;
         }
      }

      /// <summary>
      /// It is public and changes no control, so a caller can refresh the stored values without
      /// closing the form.
      /// </summary>
      public void updateStatus() {
         // All device buttons are direct children of the form and so exclude each other, which
         // means the first match wins. When none of these is checked, including after Remove
         // checks MaskNoMask, the else branch reports MaskNoMask.
         if (MaskMouthToMouth.Checked) {
            oxygenTherapy = OxygenTherapy.MaskMouth_to_mouth;
         } else if (MaskPocketmask.Checked) {
            oxygenTherapy = OxygenTherapy.MaskPocketmask;
         } else if (MaskBVM.Checked) {
            oxygenTherapy = OxygenTherapy.MaskBVM;
         } else if (MaskBag.Checked) {
            oxygenTherapy = OxygenTherapy.MaskBag;
         } else if (MaskNormal.Checked) {
            oxygenTherapy = OxygenTherapy.MaskSimple;
         } else if (MaskVenturi.Checked) {
            // When the Venturi device is checked, exactly one concentration is normally checked,
            // because showVenturies replaces the not-selected choice with 36%.
            if (Venturi24.Checked) {
               oxygenTherapy = OxygenTherapy.MaskVenturi24;
            }
            if (Venturi28.Checked) {
               oxygenTherapy = OxygenTherapy.MaskVenturi28;
            }
            if (Venturi36.Checked) {
               oxygenTherapy = OxygenTherapy.MaskVenturi36;
            }
            if (Venturi40.Checked) {
               oxygenTherapy = OxygenTherapy.MaskVenturi40;
            }
            if (Venturi60.Checked) {
               oxygenTherapy = OxygenTherapy.MaskVenturi60;
            }
         } else if (MaskPartialRebreathing.Checked) {
            oxygenTherapy = OxygenTherapy.MaskPartialRebreathing;
         } else if (MaskReservoir.Checked) {
            oxygenTherapy = OxygenTherapy.Mask_w_reservoir;
         } else if (MaskNebulizer.Checked) {
            oxygenTherapy = OxygenTherapy.Mask_w_nebulizer;
         } else if (MaskCPAP.Checked) {
            oxygenTherapy = OxygenTherapy.MaskCPAP;
         } else if (MaskBiPAP.Checked) {
            oxygenTherapy = OxygenTherapy.MaskBiPAP;
         } else if (MaskNasal.Checked) {
            oxygenTherapy = OxygenTherapy.MaskNasal;
         } else if (MaskVentilator.Checked) {
            oxygenTherapy = OxygenTherapy.MaskVentilator;
         } else {
            oxygenTherapy = OxygenTherapy.MaskNoMask;
         }

         // popupString holds the translated name. The log text is built from that name, but its "
         // L/min" suffix is not translated.
         popupString = getOxygenMaskNameByType(oxygenTherapy);
         logString = popupString;
         // This uses the slider value even when the flow box is unchecked. The condition below
         // adds it to the log only when the box is checked.
         string s = OxygenTrackBar.Value.ToString() + " L/min";

         
         // Example: "Oxygen therapy: Simple mask, Flow: 6 L/min". With oxygen off, or with no
         // device, only the device name is logged.
         if ((O2FlowCheckBox.Checked == true) && (oxygenTherapy != OxygenTherapy.MaskNoMask)) {
            logString = "Oxygen therapy: " + logString + ", Flow: " + s;
         }
      }

      /// <summary>
      /// The English text chosen here is what is passed to Translator.gettextTranslate, so changing
      /// a name changes what the translator receives.
      /// </summary>
      public static string getOxygenMaskNameByType(OxygenTherapy maskType) {
         string name = "";

         switch (maskType) {
            case OxygenTherapy.MaskSimple: { name = "Simple mask"; } break;
            case OxygenTherapy.MaskVenturi24: { name = "Venturi mask 24%"; } break;
            case OxygenTherapy.MaskVenturi28: { name = "Venturi mask 28%"; } break;
            case OxygenTherapy.MaskVenturi36: { name = "Venturi mask 36%"; } break;
            case OxygenTherapy.MaskVenturi40: { name = "Venturi mask 40%"; } break;
            case OxygenTherapy.MaskVenturi60: { name = "Venturi mask 60%"; } break;
            case OxygenTherapy.MaskPartialRebreathing: { name = "Partial rebreathing mask"; } break;
            case OxygenTherapy.Mask_w_reservoir: { name = "Mask w/ reservoir"; } break;
            case OxygenTherapy.Mask_w_nebulizer: { name = "Mask w/ nebulizer"; } break;
            case OxygenTherapy.MaskCPAP: { name = "CPAP mask"; } break;
            case OxygenTherapy.MaskBiPAP: { name = "BiPAP mask"; } break;
            case OxygenTherapy.MaskNasal: { name = "Nasal cannula"; } break;
            case OxygenTherapy.MaskMouth_to_mouth: { name = "Mouth to mouth"; } break;
            case OxygenTherapy.MaskPocketmask: { name = "Pocketmask"; } break;
            case OxygenTherapy.MaskBVM: { name = "BVM"; } break;
            case OxygenTherapy.MaskBag: { name = "Bag"; } break;
            case OxygenTherapy.MaskVentilator: { name = "Ventilator"; } break;
            // Covers OxygenTherapy.MaskNoMask and any value not listed here.
            default: { name = "No mask"; } break;
         }
         return Translator.gettextTranslate(name, false);
      }

      public static System.Drawing.Image getOxygenMaskImage(OxygenTherapy maskType) {
         // Images are loaded from this dialog's own resources, under the same keys that
         // ApplyResources uses for the device buttons' Image property.
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VentilationAndOxygenTherapyDialog));
         switch (maskType) {
            case OxygenTherapy.MaskSimple: { return (System.Drawing.Image)(resources.GetObject("MaskNormal.Image")); }
            // All five concentrations return one image, so the concentration cannot be told from
            // the picture.
            case OxygenTherapy.MaskVenturi24:
            case OxygenTherapy.MaskVenturi28:
            case OxygenTherapy.MaskVenturi36:
            case OxygenTherapy.MaskVenturi40:
            case OxygenTherapy.MaskVenturi60: { return (System.Drawing.Image)(resources.GetObject("MaskVenturi.Image")); }
            case OxygenTherapy.MaskPartialRebreathing: { return (System.Drawing.Image)(resources.GetObject("MaskPartialRebreathing.Image")); }
            case OxygenTherapy.Mask_w_reservoir: { return (System.Drawing.Image)(resources.GetObject("MaskReservoir.Image")); }
            case OxygenTherapy.Mask_w_nebulizer: { return (System.Drawing.Image)(resources.GetObject("MaskNebulizer.Image")); }
            case OxygenTherapy.MaskCPAP: { return (System.Drawing.Image)(resources.GetObject("MaskCPAP.Image")); }
            case OxygenTherapy.MaskBiPAP: { return (System.Drawing.Image)(resources.GetObject("MaskBiPAP.Image")); }
            case OxygenTherapy.MaskNasal: { return (System.Drawing.Image)(resources.GetObject("MaskNasal.Image")); }
            case OxygenTherapy.MaskMouth_to_mouth: { return (System.Drawing.Image)(resources.GetObject("MaskMouthToMouth.Image")); }
            case OxygenTherapy.MaskPocketmask: { return (System.Drawing.Image)(resources.GetObject("MaskPocketmask.Image")); }
            // BVM and Bag share the same image.
            case OxygenTherapy.MaskBVM:
            case OxygenTherapy.MaskBag: { return (System.Drawing.Image)(resources.GetObject("MaskBag.Image")); }
            case OxygenTherapy.MaskVentilator: { return (System.Drawing.Image)(resources.GetObject("MaskVentilator.Image")); }
            // No image for None, so callers must handle null.
            default: return null;
         }

      }

      /// <summary>
      /// This keeps the slider, the warming checkbox and the flow label enabled only while oxygen
      /// flow is on.
      /// </summary>
      private void O2FlowCheckBox_CheckedChanged(object sender, EventArgs e) {
         enableOxygenControls(O2FlowCheckBox.Checked);
      }

      /// <summary>
      /// Two clicks on the same button within 500 ms close the dialog as OK. The first click has
      /// already checked the button, so updateStatus records it on closing.
      /// </summary>
      private void MaskMouseClick(object sender, MouseEventArgs e) {
         // Example: clicking Nasal at 0 ms stores the time and the name. A second click on Nasal
         // at 300 ms closes the dialog as OK, while a click at 700 ms only restarts the timer.
         System.TimeSpan timespan = System.DateTime.Now - lastClickedTick;
         RadioButton button = sender as RadioButton;
         if (button == null) {
            return;
         }
         // lastClickedTick is set in the constructor, so the first click is measured from when the
         // dialog was created. lastClickedName is still null at that point, which means the first
         // click cannot match.
         if ((timespan.TotalMilliseconds < 500)
            && (lastClickedName == button.Name)) {
            DialogResult = DialogResult.OK;
            Close();
         } else {
            // The Venturi concentration buttons attach this handler too, so two quick clicks on a
            // concentration also close the dialog. A click on another button starts a new pair.
            lastClickedTick = System.DateTime.Now;
            lastClickedName = button.Name;
         }
      }

      /// <summary>
      /// Example: with the flag false and MaskBag checked, the slider moves to 12 and the label
      /// shows 12, yet the flag stays false. Choosing Nasal next then moves the slider to 2. If the
      /// value is unchanged, no ValueChanged event fires, and the flag reset below does no harm.
      /// </summary>
      private void setDefaultOxygenFlow(int flow) {
         if (!flowManuallyChanged) {
            OxygenTrackBar.Value = flow;
            // Setting Value raises OxygenTrackBar_ValueChanged, which sets the flag to true.
            // Resetting it here keeps code-set defaults from counting as manual, so later device
            // changes still update the flow.
            flowManuallyChanged = false;
         }
      }

      private void MaskLabel_MouseEnter(object sender, EventArgs e) {
         // The full text is shown as a tooltip because many labels use AutoEllipsis and may be cut
         // off.
         toolTip1.SetToolTip((sender as Control), (sender as Control).Text);
      }

      /// <summary>
      /// This removes every tooltip of toolTip1, which only the label hover handlers set.
      /// </summary>
      private void MaskLabel_MouseLeave(object sender, EventArgs e) {
         toolTip1.RemoveAll();
      }

      /// <summary>
      /// Escape closes the form, and the key is still passed to the base class, whose result is
      /// returned.
      /// </summary>
      protected override bool ProcessDialogKey(Keys keyData) {
         // Escape closes the dialog as Cancel. FormClosing still runs updateStatus.
         if (keyData == Keys.Escape) {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
         }
         return base.ProcessDialogKey(keyData);
      }

      /// <summary>
      /// components holds toolTip1, which is created with the container. The base form disposes the
      /// child controls.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// ApplyResources loads each control's text, layout and image from the dialog's resources,
      /// and layout stays suspended until all controls are added. MaskNoMask and MaskVentilator get
      /// no MouseClick handler, so two quick clicks on them do not close the dialog.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VentilationAndOxygenTherapyDialog));
         this.SelectMaskLabel = new System.Windows.Forms.Label();
         this.MaskPartialRebreathingLabel = new System.Windows.Forms.Label();
         this.MaskNormal = new System.Windows.Forms.RadioButton();
         this.MaskPartialRebreathing = new System.Windows.Forms.RadioButton();
         this.MaskSimpleLabel = new System.Windows.Forms.Label();
         this.MaskReservoir = new System.Windows.Forms.RadioButton();
         this.Mask_w_reservoirLabel = new System.Windows.Forms.Label();
         this.Mask_w_nebulizerLabel = new System.Windows.Forms.Label();
         this.MaskNebulizer = new System.Windows.Forms.RadioButton();
         this.Mask_w_BVMLabel = new System.Windows.Forms.Label();
         this.MaskBag = new System.Windows.Forms.RadioButton();
         this.MaskNasalLabel = new System.Windows.Forms.Label();
         this.MaskNasal = new System.Windows.Forms.RadioButton();
         this.SelectVenturiLabel = new System.Windows.Forms.Label();
         this.VenturiNotSelected = new System.Windows.Forms.RadioButton();
         this.Venturi24 = new System.Windows.Forms.RadioButton();
         this.Venturi28 = new System.Windows.Forms.RadioButton();
         this.Venturi36 = new System.Windows.Forms.RadioButton();
         this.Venturi40 = new System.Windows.Forms.RadioButton();
         this.Venturi60 = new System.Windows.Forms.RadioButton();
         this.OxygenTrackBar = new System.Windows.Forms.TrackBar();
         this.panel1 = new System.Windows.Forms.Panel();
         this.OxygenFlowLevelLabel = new System.Windows.Forms.Label();
         this.CancelCloseButton = new System.Windows.Forms.Button();
         this.OKButton = new System.Windows.Forms.Button();
         this.VenturiPanel = new System.Windows.Forms.Panel();
         this.MaskVenturi = new System.Windows.Forms.RadioButton();
         this.MaskVenturiLabel = new System.Windows.Forms.Label();
         this.OxygenPanel = new System.Windows.Forms.Panel();
         this.O2FlowCheckBox = new System.Windows.Forms.CheckBox();
         this.label1 = new System.Windows.Forms.Label();
         this.WarmOxygenCheckBox = new System.Windows.Forms.CheckBox();
         this.MaskNoMask = new System.Windows.Forms.RadioButton();
         this.MaskNoMaskLabel = new System.Windows.Forms.Label();
         this.BVMLabel = new System.Windows.Forms.Label();
         this.PocketMaskLabel = new System.Windows.Forms.Label();
         this.MaskMouthToMouth = new System.Windows.Forms.RadioButton();
         this.MaskPocketmask = new System.Windows.Forms.RadioButton();
         this.MouthToMouthLabel = new System.Windows.Forms.Label();
         this.MaskBVM = new System.Windows.Forms.RadioButton();
         this.label3 = new System.Windows.Forms.Label();
         this.RemoveButton = new System.Windows.Forms.Button();
         this.VentilatorLabel = new System.Windows.Forms.Label();
         this.MaskVentilator = new System.Windows.Forms.RadioButton();
         this.MaskCPAPLabel = new System.Windows.Forms.Label();
         this.MaskCPAP = new System.Windows.Forms.RadioButton();
         this.MaskBiPAPLabel = new System.Windows.Forms.Label();
         this.MaskBiPAP = new System.Windows.Forms.RadioButton();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.OxygenTrackBar)).BeginInit();
         this.panel1.SuspendLayout();
         this.VenturiPanel.SuspendLayout();
         this.OxygenPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // SelectMaskLabel
         // 
         resources.ApplyResources(this.SelectMaskLabel, "SelectMaskLabel");
         this.SelectMaskLabel.Name = "SelectMaskLabel";
         // 
         // MaskPartialRebreathingLabel
         // 
         this.MaskPartialRebreathingLabel.AutoEllipsis = true;
         resources.ApplyResources(this.MaskPartialRebreathingLabel, "MaskPartialRebreathingLabel");
         this.MaskPartialRebreathingLabel.Name = "MaskPartialRebreathingLabel";
         this.MaskPartialRebreathingLabel.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskPartialRebreathingLabel.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskNormal
         // 
         resources.ApplyResources(this.MaskNormal, "MaskNormal");
         this.MaskNormal.Name = "MaskNormal";
         this.MaskNormal.UseVisualStyleBackColor = true;
         this.MaskNormal.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskNormal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         this.MaskNormal.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskNormal.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskPartialRebreathing
         // 
         resources.ApplyResources(this.MaskPartialRebreathing, "MaskPartialRebreathing");
         this.MaskPartialRebreathing.ForeColor = System.Drawing.Color.Crimson;
         this.MaskPartialRebreathing.Name = "MaskPartialRebreathing";
         this.MaskPartialRebreathing.UseVisualStyleBackColor = true;
         this.MaskPartialRebreathing.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskPartialRebreathing.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         this.MaskPartialRebreathing.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskPartialRebreathing.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskSimpleLabel
         // 
         this.MaskSimpleLabel.AutoEllipsis = true;
         resources.ApplyResources(this.MaskSimpleLabel, "MaskSimpleLabel");
         this.MaskSimpleLabel.Name = "MaskSimpleLabel";
         this.MaskSimpleLabel.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskSimpleLabel.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskReservoir
         // 
         resources.ApplyResources(this.MaskReservoir, "MaskReservoir");
         this.MaskReservoir.Name = "MaskReservoir";
         this.MaskReservoir.UseVisualStyleBackColor = true;
         this.MaskReservoir.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskReservoir.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         this.MaskReservoir.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskReservoir.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // Mask_w_reservoirLabel
         // 
         this.Mask_w_reservoirLabel.AutoEllipsis = true;
         resources.ApplyResources(this.Mask_w_reservoirLabel, "Mask_w_reservoirLabel");
         this.Mask_w_reservoirLabel.Name = "Mask_w_reservoirLabel";
         this.Mask_w_reservoirLabel.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.Mask_w_reservoirLabel.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // Mask_w_nebulizerLabel
         // 
         this.Mask_w_nebulizerLabel.AutoEllipsis = true;
         resources.ApplyResources(this.Mask_w_nebulizerLabel, "Mask_w_nebulizerLabel");
         this.Mask_w_nebulizerLabel.Name = "Mask_w_nebulizerLabel";
         this.Mask_w_nebulizerLabel.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.Mask_w_nebulizerLabel.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskNebulizer
         // 
         resources.ApplyResources(this.MaskNebulizer, "MaskNebulizer");
         this.MaskNebulizer.Name = "MaskNebulizer";
         this.MaskNebulizer.UseVisualStyleBackColor = true;
         this.MaskNebulizer.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskNebulizer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         this.MaskNebulizer.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskNebulizer.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // Mask_w_BVMLabel
         // 
         resources.ApplyResources(this.Mask_w_BVMLabel, "Mask_w_BVMLabel");
         this.Mask_w_BVMLabel.Name = "Mask_w_BVMLabel";
         // 
         // MaskBag
         // 
         resources.ApplyResources(this.MaskBag, "MaskBag");
         this.MaskBag.Name = "MaskBag";
         this.MaskBag.UseVisualStyleBackColor = true;
         this.MaskBag.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskBag.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // MaskNasalLabel
         // 
         this.MaskNasalLabel.AutoEllipsis = true;
         resources.ApplyResources(this.MaskNasalLabel, "MaskNasalLabel");
         this.MaskNasalLabel.Name = "MaskNasalLabel";
         this.MaskNasalLabel.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskNasalLabel.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskNasal
         // 
         resources.ApplyResources(this.MaskNasal, "MaskNasal");
         this.MaskNasal.Name = "MaskNasal";
         this.MaskNasal.UseVisualStyleBackColor = true;
         this.MaskNasal.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskNasal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         this.MaskNasal.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskNasal.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // SelectVenturiLabel
         // 
         resources.ApplyResources(this.SelectVenturiLabel, "SelectVenturiLabel");
         this.SelectVenturiLabel.Name = "SelectVenturiLabel";
         // 
         // VenturiNotSelected
         // 
         resources.ApplyResources(this.VenturiNotSelected, "VenturiNotSelected");
         this.VenturiNotSelected.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.VenturiNotSelected.Name = "VenturiNotSelected";
         this.VenturiNotSelected.UseVisualStyleBackColor = false;
         this.VenturiNotSelected.CheckedChanged += new System.EventHandler(this.VenturiCheckedChanged);
         // 
         // Venturi24
         // 
         resources.ApplyResources(this.Venturi24, "Venturi24");
         this.Venturi24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(151)))), ((int)(((byte)(231)))));
         this.Venturi24.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(151)))), ((int)(((byte)(231)))));
         this.Venturi24.Name = "Venturi24";
         this.Venturi24.UseVisualStyleBackColor = false;
         this.Venturi24.CheckedChanged += new System.EventHandler(this.VenturiCheckedChanged);
         this.Venturi24.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // Venturi28
         // 
         resources.ApplyResources(this.Venturi28, "Venturi28");
         this.Venturi28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(234)))));
         this.Venturi28.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(151)))), ((int)(((byte)(231)))));
         this.Venturi28.Name = "Venturi28";
         this.Venturi28.UseVisualStyleBackColor = false;
         this.Venturi28.CheckedChanged += new System.EventHandler(this.VenturiCheckedChanged);
         this.Venturi28.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // Venturi36
         // 
         resources.ApplyResources(this.Venturi36, "Venturi36");
         this.Venturi36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(241)))), ((int)(((byte)(141)))));
         this.Venturi36.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(151)))), ((int)(((byte)(231)))));
         this.Venturi36.Name = "Venturi36";
         this.Venturi36.UseVisualStyleBackColor = false;
         this.Venturi36.CheckedChanged += new System.EventHandler(this.VenturiCheckedChanged);
         this.Venturi36.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // Venturi40
         // 
         resources.ApplyResources(this.Venturi40, "Venturi40");
         this.Venturi40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(123)))), ((int)(((byte)(115)))));
         this.Venturi40.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(151)))), ((int)(((byte)(231)))));
         this.Venturi40.Name = "Venturi40";
         this.Venturi40.UseVisualStyleBackColor = false;
         this.Venturi40.CheckedChanged += new System.EventHandler(this.VenturiCheckedChanged);
         this.Venturi40.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // Venturi60
         // 
         resources.ApplyResources(this.Venturi60, "Venturi60");
         this.Venturi60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(221)))), ((int)(((byte)(149)))));
         this.Venturi60.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(151)))), ((int)(((byte)(231)))));
         this.Venturi60.Name = "Venturi60";
         this.Venturi60.UseVisualStyleBackColor = false;
         this.Venturi60.CheckedChanged += new System.EventHandler(this.VenturiCheckedChanged);
         this.Venturi60.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // OxygenTrackBar
         // 
         resources.ApplyResources(this.OxygenTrackBar, "OxygenTrackBar");
         this.OxygenTrackBar.Maximum = 15;
         this.OxygenTrackBar.Name = "OxygenTrackBar";
         this.OxygenTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
         this.OxygenTrackBar.Value = 12;
         this.OxygenTrackBar.ValueChanged += new System.EventHandler(this.OxygenTrackBar_ValueChanged);
         // 
         // panel1
         // 
         this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.panel1.Controls.Add(this.OxygenFlowLevelLabel);
         this.panel1.Controls.Add(this.OxygenTrackBar);
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.Name = "panel1";
         // 
         // OxygenFlowLevelLabel
         // 
         resources.ApplyResources(this.OxygenFlowLevelLabel, "OxygenFlowLevelLabel");
         this.OxygenFlowLevelLabel.Name = "OxygenFlowLevelLabel";
         // 
         // CancelCloseButton
         // 
         resources.ApplyResources(this.CancelCloseButton, "CancelCloseButton");
         this.CancelCloseButton.Name = "CancelCloseButton";
         this.CancelCloseButton.UseVisualStyleBackColor = true;
         this.CancelCloseButton.Click += new System.EventHandler(this.CancelButton_Click);
         // 
         // OKButton
         // 
         resources.ApplyResources(this.OKButton, "OKButton");
         this.OKButton.Name = "OKButton";
         this.OKButton.UseVisualStyleBackColor = true;
         this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
         // 
         // VenturiPanel
         // 
         this.VenturiPanel.Controls.Add(this.Venturi60);
         this.VenturiPanel.Controls.Add(this.VenturiNotSelected);
         this.VenturiPanel.Controls.Add(this.Venturi24);
         this.VenturiPanel.Controls.Add(this.Venturi28);
         this.VenturiPanel.Controls.Add(this.Venturi36);
         this.VenturiPanel.Controls.Add(this.SelectVenturiLabel);
         this.VenturiPanel.Controls.Add(this.Venturi40);
         resources.ApplyResources(this.VenturiPanel, "VenturiPanel");
         this.VenturiPanel.Name = "VenturiPanel";
         // 
         // MaskVenturi
         // 
         resources.ApplyResources(this.MaskVenturi, "MaskVenturi");
         this.MaskVenturi.Name = "MaskVenturi";
         this.MaskVenturi.UseVisualStyleBackColor = true;
         this.MaskVenturi.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskVenturi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         this.MaskVenturi.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskVenturi.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskVenturiLabel
         // 
         this.MaskVenturiLabel.AutoEllipsis = true;
         resources.ApplyResources(this.MaskVenturiLabel, "MaskVenturiLabel");
         this.MaskVenturiLabel.Name = "MaskVenturiLabel";
         this.MaskVenturiLabel.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskVenturiLabel.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // OxygenPanel
         // 
         resources.ApplyResources(this.OxygenPanel, "OxygenPanel");
         this.OxygenPanel.Controls.Add(this.O2FlowCheckBox);
         this.OxygenPanel.Controls.Add(this.label1);
         this.OxygenPanel.Controls.Add(this.WarmOxygenCheckBox);
         this.OxygenPanel.Controls.Add(this.panel1);
         this.OxygenPanel.Name = "OxygenPanel";
         // 
         // O2FlowCheckBox
         // 
         resources.ApplyResources(this.O2FlowCheckBox, "O2FlowCheckBox");
         this.O2FlowCheckBox.Name = "O2FlowCheckBox";
         this.O2FlowCheckBox.UseVisualStyleBackColor = true;
         this.O2FlowCheckBox.CheckedChanged += new System.EventHandler(this.O2FlowCheckBox_CheckedChanged);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // WarmOxygenCheckBox
         // 
         resources.ApplyResources(this.WarmOxygenCheckBox, "WarmOxygenCheckBox");
         this.WarmOxygenCheckBox.Name = "WarmOxygenCheckBox";
         this.WarmOxygenCheckBox.UseVisualStyleBackColor = true;
         // 
         // MaskNoMask
         // 
         resources.ApplyResources(this.MaskNoMask, "MaskNoMask");
         this.MaskNoMask.Name = "MaskNoMask";
         this.MaskNoMask.UseVisualStyleBackColor = true;
         this.MaskNoMask.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         // 
         // MaskNoMaskLabel
         // 
         resources.ApplyResources(this.MaskNoMaskLabel, "MaskNoMaskLabel");
         this.MaskNoMaskLabel.Name = "MaskNoMaskLabel";
         // 
         // BVMLabel
         // 
         resources.ApplyResources(this.BVMLabel, "BVMLabel");
         this.BVMLabel.Name = "BVMLabel";
         // 
         // PocketMaskLabel
         // 
         resources.ApplyResources(this.PocketMaskLabel, "PocketMaskLabel");
         this.PocketMaskLabel.Name = "PocketMaskLabel";
         // 
         // MaskMouthToMouth
         // 
         resources.ApplyResources(this.MaskMouthToMouth, "MaskMouthToMouth");
         this.MaskMouthToMouth.Name = "MaskMouthToMouth";
         this.MaskMouthToMouth.UseVisualStyleBackColor = true;
         this.MaskMouthToMouth.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskMouthToMouth.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // MaskPocketmask
         // 
         resources.ApplyResources(this.MaskPocketmask, "MaskPocketmask");
         this.MaskPocketmask.Name = "MaskPocketmask";
         this.MaskPocketmask.UseVisualStyleBackColor = true;
         this.MaskPocketmask.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskPocketmask.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // MouthToMouthLabel
         // 
         resources.ApplyResources(this.MouthToMouthLabel, "MouthToMouthLabel");
         this.MouthToMouthLabel.Name = "MouthToMouthLabel";
         // 
         // MaskBVM
         // 
         resources.ApplyResources(this.MaskBVM, "MaskBVM");
         this.MaskBVM.Name = "MaskBVM";
         this.MaskBVM.UseVisualStyleBackColor = true;
         this.MaskBVM.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskBVM.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // RemoveButton
         // 
         resources.ApplyResources(this.RemoveButton, "RemoveButton");
         this.RemoveButton.Name = "RemoveButton";
         this.RemoveButton.UseVisualStyleBackColor = true;
         this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
         // 
         // VentilatorLabel
         // 
         resources.ApplyResources(this.VentilatorLabel, "VentilatorLabel");
         this.VentilatorLabel.Name = "VentilatorLabel";
         // 
         // MaskVentilator
         // 
         resources.ApplyResources(this.MaskVentilator, "MaskVentilator");
         this.MaskVentilator.Name = "MaskVentilator";
         this.MaskVentilator.UseVisualStyleBackColor = true;
         this.MaskVentilator.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         // 
         // MaskCPAPLabel
         // 
         this.MaskCPAPLabel.AutoEllipsis = true;
         resources.ApplyResources(this.MaskCPAPLabel, "MaskCPAPLabel");
         this.MaskCPAPLabel.Name = "MaskCPAPLabel";
         this.MaskCPAPLabel.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskCPAPLabel.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskCPAP
         // 
         resources.ApplyResources(this.MaskCPAP, "MaskCPAP");
         this.MaskCPAP.Name = "MaskCPAP";
         this.MaskCPAP.UseVisualStyleBackColor = true;
         this.MaskCPAP.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskCPAP.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         this.MaskCPAP.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskCPAP.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskBiPAPLabel
         // 
         this.MaskBiPAPLabel.AutoEllipsis = true;
         resources.ApplyResources(this.MaskBiPAPLabel, "MaskBiPAPLabel");
         this.MaskBiPAPLabel.Name = "MaskBiPAPLabel";
         this.MaskBiPAPLabel.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskBiPAPLabel.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // MaskBiPAP
         // 
         resources.ApplyResources(this.MaskBiPAP, "MaskBiPAP");
         this.MaskBiPAP.Name = "MaskBiPAP";
         this.MaskBiPAP.UseVisualStyleBackColor = true;
         this.MaskBiPAP.CheckedChanged += new System.EventHandler(this.Mask_CheckedChanged);
         this.MaskBiPAP.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MaskMouseClick);
         this.MaskBiPAP.MouseEnter += new System.EventHandler(this.MaskLabel_MouseEnter);
         this.MaskBiPAP.MouseLeave += new System.EventHandler(this.MaskLabel_MouseLeave);
         // 
         // VentilationAndOxygenTherapyDialog
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.MaskBiPAPLabel);
         this.Controls.Add(this.MaskBiPAP);
         this.Controls.Add(this.MaskCPAPLabel);
         this.Controls.Add(this.MaskCPAP);
         this.Controls.Add(this.VentilatorLabel);
         this.Controls.Add(this.MaskVentilator);
         this.Controls.Add(this.RemoveButton);
         this.Controls.Add(this.BVMLabel);
         this.Controls.Add(this.PocketMaskLabel);
         this.Controls.Add(this.MaskMouthToMouth);
         this.Controls.Add(this.MaskPocketmask);
         this.Controls.Add(this.MouthToMouthLabel);
         this.Controls.Add(this.MaskBVM);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.MaskNoMask);
         this.Controls.Add(this.MaskNoMaskLabel);
         this.Controls.Add(this.OxygenPanel);
         this.Controls.Add(this.MaskVenturi);
         this.Controls.Add(this.MaskVenturiLabel);
         this.Controls.Add(this.VenturiPanel);
         this.Controls.Add(this.CancelCloseButton);
         this.Controls.Add(this.OKButton);
         this.Controls.Add(this.MaskNasalLabel);
         this.Controls.Add(this.MaskNasal);
         this.Controls.Add(this.Mask_w_BVMLabel);
         this.Controls.Add(this.MaskBag);
         this.Controls.Add(this.Mask_w_nebulizerLabel);
         this.Controls.Add(this.MaskNebulizer);
         this.Controls.Add(this.Mask_w_reservoirLabel);
         this.Controls.Add(this.MaskReservoir);
         this.Controls.Add(this.MaskPartialRebreathingLabel);
         this.Controls.Add(this.MaskNormal);
         this.Controls.Add(this.MaskPartialRebreathing);
         this.Controls.Add(this.MaskSimpleLabel);
         this.Controls.Add(this.SelectMaskLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
         this.Name = "VentilationAndOxygenTherapyDialog";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OxygenTherapyDialog_FormClosing);
         ((System.ComponentModel.ISupportInitialize)(this.OxygenTrackBar)).EndInit();
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.VenturiPanel.ResumeLayout(false);
         this.VenturiPanel.PerformLayout();
         this.OxygenPanel.ResumeLayout(false);
         this.OxygenPanel.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      /// <summary>
      /// Written only by updateStatus and returned by getLogString.
      /// </summary>
      private string logString = "";
      private string popupString = "";
      /// <summary>
      /// Name of the last clicked radio button. It is null until the first click, so no click can
      /// match it before then.
      /// </summary>
      private string lastClickedName;
      private System.DateTime lastClickedTick;
      /// <summary>
      /// Set by updateStatus. Until that runs it holds the enum's default value.
      /// </summary>
      private OxygenTherapy oxygenTherapy;

      /// <summary>
      /// Returned by getDefaultVentilationMask when the device is not reselected.
      /// </summary>
      private static OxygenTherapy defaultVentilationMask = OxygenTherapy.MaskBag;

      /// <summary>
      /// Must start as true so that the constructor's showVenturies(false) hides the panel and
      /// resizes the form.
      /// </summary>
      private bool venturies_show = true;
      /// <summary>
      /// Cleared at the end of initDialog. Until then, Mask_CheckedChanged ignores events.
      /// </summary>
      private bool initializing = true;
      /// <summary>
      /// Starts false. initDialog sets it true when a flow is passed in, so a restored flow
      /// survives a change of device. Moving the slider also sets it, and setDefaultOxygenFlow
      /// clears it again after its own changes.
      /// </summary>
      private bool flowManuallyChanged;

      #region UI controls
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label SelectMaskLabel;
      private System.Windows.Forms.Label MaskPartialRebreathingLabel;
      private System.Windows.Forms.RadioButton MaskNormal;
      private System.Windows.Forms.RadioButton MaskPartialRebreathing;
      private System.Windows.Forms.Label MaskSimpleLabel;
      private System.Windows.Forms.RadioButton MaskReservoir;
      private System.Windows.Forms.Label Mask_w_reservoirLabel;
      private System.Windows.Forms.Label Mask_w_nebulizerLabel;
      private System.Windows.Forms.RadioButton MaskNebulizer;
      private System.Windows.Forms.Label Mask_w_BVMLabel;
      private System.Windows.Forms.RadioButton MaskBag;
      private System.Windows.Forms.Label MaskNasalLabel;
      private System.Windows.Forms.RadioButton MaskNasal;
      private System.Windows.Forms.Label SelectVenturiLabel;
      private System.Windows.Forms.RadioButton VenturiNotSelected;
      private System.Windows.Forms.RadioButton Venturi24;
      private System.Windows.Forms.RadioButton Venturi28;
      private System.Windows.Forms.RadioButton Venturi36;
      private System.Windows.Forms.RadioButton Venturi40;
      private System.Windows.Forms.RadioButton Venturi60;
      /// <summary>
      /// Ranges from 0 to 15, with the default Minimum and the designer Maximum. Its value is the
      /// flow in L/min.
      /// </summary>
      private System.Windows.Forms.TrackBar OxygenTrackBar;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Label OxygenFlowLevelLabel;
      private System.Windows.Forms.Button CancelCloseButton;
      private System.Windows.Forms.Button OKButton;
      /// <summary>
      /// showVenturies adds its height to the form height or removes it.
      /// </summary>
      private System.Windows.Forms.Panel VenturiPanel;
      private System.Windows.Forms.RadioButton MaskVenturi;
      private System.Windows.Forms.Label MaskVenturiLabel;
      private System.Windows.Forms.Panel OxygenPanel;
      private System.Windows.Forms.CheckBox WarmOxygenCheckBox;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.RadioButton MaskNoMask;
      private System.Windows.Forms.Label MaskNoMaskLabel;
      private System.Windows.Forms.Label BVMLabel;
      private System.Windows.Forms.Label PocketMaskLabel;
      private System.Windows.Forms.RadioButton MaskMouthToMouth;
      private System.Windows.Forms.RadioButton MaskPocketmask;
      private System.Windows.Forms.Label MouthToMouthLabel;
      private System.Windows.Forms.RadioButton MaskBVM;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.CheckBox O2FlowCheckBox;
      private System.Windows.Forms.Button RemoveButton;
      private System.Windows.Forms.Label VentilatorLabel;
      private System.Windows.Forms.RadioButton MaskVentilator;
      private System.Windows.Forms.Label MaskCPAPLabel;
      private System.Windows.Forms.RadioButton MaskCPAP;
      private System.Windows.Forms.Label MaskBiPAPLabel;
      private System.Windows.Forms.RadioButton MaskBiPAP;
      private System.Windows.Forms.ToolTip toolTip1;
      #endregion
   }
}
