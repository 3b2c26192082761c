using System;
using System.Windows;
using System.Windows.Controls;

namespace ElteNoWPF
{
    /// <summary>
    /// One listening point of the body sound window: a choice of sound and a volume slider. Changes
    /// made by the user are raised as SoundSchemeChanged / SoundVolumeChanged while IsEventsEnabled.
    /// </summary>
    public class BodySoundPopup : UserControl
    {
        public delegate void SoundSchemeChangedHandler(object sender, string sound);
        public delegate void SoundVolumeChangedHandler(object sender, int volume);

        public event SoundSchemeChangedHandler SoundSchemeChanged;
        public event SoundVolumeChangedHandler SoundVolumeChanged;

        /// <summary>While false, values set from outside raise no change events.</summary>
        public bool IsEventsEnabled { get; set; } = true;

        private readonly ComboBox soundCombo = new ComboBox();
        private readonly Slider volumeSlider = new Slider { Minimum = 0, Maximum = 100 };

        public BodySoundPopup()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(soundCombo);
            panel.Children.Add(volumeSlider);
            Content = panel;
            soundCombo.SelectedValuePath = "Key";
            soundCombo.DisplayMemberPath = "Value";
            soundCombo.SelectionChanged += (s, e) =>
            {
                if (IsEventsEnabled && SoundSchemeChanged != null && SoundScheme != null)
                    SoundSchemeChanged(this, SoundScheme);
            };
            volumeSlider.ValueChanged += (s, e) =>
            {
                if (IsEventsEnabled && SoundVolumeChanged != null)
                    SoundVolumeChanged(this, SoundVolume);
            };
        }

        public string SoundScheme
        {
            get { return soundCombo.SelectedValue as string; }
            set { soundCombo.SelectedValue = value; }
        }

        public int SoundVolume
        {
            get { return (int)Math.Round(volumeSlider.Value); }
            set { volumeSlider.Value = value; }
        }

        /// <summary>In patient case mode only the volume can be changed.</summary>
        public bool IsPartlyEnabled
        {
            get { return volumeSlider.IsEnabled; }
            set
            {
                volumeSlider.IsEnabled = value;
                soundCombo.IsEnabled = false;
            }
        }

        public void ClearSoundSchemeItems()
        {
            soundCombo.Items.Clear();
        }

        public void AddSoundSchemeItem(string sound, string translatedSound)
        {
            soundCombo.Items.Add(new System.Collections.Generic.KeyValuePair<string, string>(sound, translatedSound));
        }
    }
}
