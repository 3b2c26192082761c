/*
 * Header view model that shows a picture and a name for the selected manikin type. Setting
 * ManikinType runs Update, which writes both backing fields directly and then raises change
 * notices for Picture and Text; clearing the type clears both. Picture and Text can also be set on
 * their own, and those values hold until ManikinType next changes.
 */
using System.Windows.Media.Imaging;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ObsaVex;

namespace Zalrevel.Startup
{
    internal class StartupStateHeaderViewModel : NotifyPropertyChangedBase
    {
        // Kept as object, so that the header loads where WPF is missing (Mono).
        private object picture;
        private string text;
        private ManikinNameEnum? manikinType;
        public BitmapImage Picture
        {
            get { return (BitmapImage)picture; }
            set
            {
                if (picture == value) return;
                picture = value;
                NotifyPropertyChanged(() => Picture);
            }
        }

        public string Text
        {
            get { return text; }
            set
            {
                if (text == value) return;
                text = value;
                NotifyPropertyChanged(() => Text);
            }
        }

        public ManikinNameEnum? ManikinType
        {
            get { return manikinType; }
            set
            {
                // Nullable equality holds when both values are null or equal, so setting the same
                // type again raises no notice and skips Update.
                if (manikinType == value) return;
                manikinType = value;
                NotifyPropertyChanged(() => ManikinType);
                Update();
            }
        }

        private void Update()
        {
            if (manikinType == null)
            {
                picture = null;
                text = null;
            }
            else
            {
                // The fields are written directly, so the setters' equality checks are bypassed;
                // the notices below are raised every time.
                picture = Simulator.GetImageSourceByManikinType(manikinType, true, false);
                text = ManikinTypeManager.GetManikinDisplayName((ManikinNameEnum)manikinType);
            }
            NotifyPropertyChanged(() => Picture);
            NotifyPropertyChanged(() => Text);
        }
    }
}
