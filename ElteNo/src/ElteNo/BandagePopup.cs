/*
 * Init builds two BandageInfoControl rows, one upper and one lower, and forwards their menu clicks
 * through MenuClick. updateBandage sends a bleeding location to one of the rows and then refreshes
 * the separator, the popup's visibility and its image. Reset blanks both rows and hides the popup.
 * Init must run before Reset or updateBandage, because both use the rows it creates.
 */
using System;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// Popup listing the bandages that stop the upper and the lower bleeding (bleeding locations
    /// above 0x40 are the lower region). Its Stop items carry the tags StopUpperBleeding and
    /// StopLowerBleeding.
    /// </summary>
    public class BandagePopup : ResizablePopUp
    {
        public event EventHandler MenuClick;

        private BandageInfoControl upperBandage;
        private BandageInfoControl lowerBandage;

        public void Init()
        {
            upperBandage = new BandageInfoControl("UpperBleeding", "");
            upperBandage.setRemoveTag("StopUpperBleeding");
            upperBandage.MenuClick += new EventHandler(local_MenuClick);
            lowerBandage = new BandageInfoControl("LowerBleeding", "");
            lowerBandage.setRemoveTag("StopLowerBleeding");
            lowerBandage.MenuClick += new EventHandler(local_MenuClick);
            AddSubControl(upperBandage);
            AddSubControl(lowerBandage);

            ChangeHeaderAndImage(Properties.Resources.BandageString, Properties.Resources.Bandage);
            Visible = false;
        }

        /// <summary>
        /// Passes on the row's sender and arguments unchanged, and does nothing while no one
        /// subscribes.
        /// </summary>
        private void local_MenuClick(object sender, EventArgs e)
        {
            if (MenuClick != null)
                MenuClick(sender, e);
        }

        public void Reset()
        {
            upperBandage.bandageType = "";
            lowerBandage.bandageType = "";
            Visible = false;
        }

        public void updateBandage(int bleedingLocations, BandageType bandageType)
        {
            // Values above 0x40 go to the lower row and keep only the bits from 0x80 up; other
            // values go to the upper row and keep the low seven bits. For example, 0x80 goes to
            // lowerBandage as 0x80, and 0x20 goes to upperBandage as 0x20.
            bool lower = bleedingLocations > 0x40;
            BandageInfoControl bandage = lower ? lowerBandage : upperBandage;
            int regionLocations = lower ? (bleedingLocations & ~0x7F) : (bleedingLocations & 0x7F);

            bandage.bandageLocation = ((BleedingLocation)regionLocations).ToString();
            bandage.bandageType = getBandageText(bandageType);

            // The upper row's separator shows only while both rows are visible. The popup shows
            // once SubControlCount is above zero, and the image shows only while that count is
            // below two.
            upperBandage.showSeparator(upperBandage.Visible && lowerBandage.Visible);
            Visible = SubControlCount > 0;
            ShowImage = SubControlCount < 2;
            statusChanged(true);
            Manikin_Resize(this, null);
        }

        private static string getBandageText(BandageType bandageType)
        {
            switch (bandageType)
            {
                case BandageType.Dressing:
                    return Properties.Resources.DressingTypeString;
                case BandageType.Tourniquet:
                    return Properties.Resources.TourniquetTypeString;
                case BandageType.DirectPressure:
                    return Properties.Resources.PressureDressingString;
                case BandageType.Pliers:
                    return Properties.Resources.PliersTypeString;
                // Any other bandage type gives an empty text.
                default:
                    return "";
            }
        }
    }
}
