using System;
using Translator = SapsCommonResources.Translator;

namespace ElteNo
{
    /// <summary>
    /// Popup shown while ventilations are detected without an oxygen therapy: it asks to confirm
    /// the mask (tag ConfirmMask) or to edit it (tag EditMask) and counts down the server's timeout.
    /// </summary>
    public class VentilationsPopup : ResizablePopUp
    {
        private RfidDrugActionControl actionControl;
        private RfidDrugCountDownControl countDownControl;

        public void Init()
        {
            actionControl = new RfidDrugActionControl();
            countDownControl = new RfidDrugCountDownControl();
            AddSubControl(actionControl);
            AddSubControl(countDownControl);

            ChangeHeaderAndImage(Properties.Resources.VentilationsDetectedString, null);
            actionControl.ViewAsDoubleButton(Translator.gettextTranslate("RFID_OK", false), "ConfirmMask", Translator.gettextTranslate("RFID_Edit", false), "EditMask");
            Manikin_Resize(this, null);
        }

        public void addEventHandler(EventHandler handler)
        {
            actionControl.MenuClick += handler;
        }

        public void UpdateTimeout(int timeout)
        {
            statusChanged(true);
            countDownControl.Visible = true;
            countDownControl.UpdateTimeout(timeout);
            Manikin_Resize(this, null);
        }
    }
}
