using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SimulatorService.Sound;

namespace ElteNoWPF
{
    /// <summary>
    /// Window of the advanced body sounds: one BodySoundPopup per listening point, grouped by area
    /// (heart, left lung, right lung, bowel).
    /// </summary>
    public class BodySoundWindow : Window
    {
        /// <summary>Elements shown with a listening point (its label), hidden with it.</summary>
        public static Dictionary<AuscultationLocation, List<UIElement>> visibilityElements = new Dictionary<AuscultationLocation, List<UIElement>>();

        private readonly Dictionary<AuscultationLocation, BodySoundPopup> popups = new Dictionary<AuscultationLocation, BodySoundPopup>();
        private readonly Dictionary<BodySoundPopup, AuscultationArea> areas = new Dictionary<BodySoundPopup, AuscultationArea>();

        public BodySoundWindow()
        {
            Title = SapsCommonResources.Translator.gettextTranslate("Body sounds", false);
            SizeToContent = SizeToContent.WidthAndHeight;
            WrapPanel panel = new WrapPanel();
            foreach (AuscultationLocation location in System.Enum.GetValues(typeof(AuscultationLocation)))
            {
                TextBlock label = new TextBlock { Text = SapsCommonResources.Translator.gettextTranslate(location.ToString(), false) };
                BodySoundPopup popup = new BodySoundPopup();
                StackPanel point = new StackPanel { Margin = new Thickness(4), Width = 160 };
                point.Children.Add(label);
                point.Children.Add(popup);
                panel.Children.Add(point);
                popups[location] = popup;
                areas[popup] = AreaOf(location);
                visibilityElements[location] = new List<UIElement> { label };
            }
            Content = panel;
        }

        private static AuscultationArea AreaOf(AuscultationLocation location)
        {
            string name = location.ToString();
            if (name.StartsWith("Heart"))
                return AuscultationArea.HEART;
            if (name.StartsWith("LungLeft"))
                return AuscultationArea.LEFT_LUNG;
            if (name.StartsWith("LungRight"))
                return AuscultationArea.RIGHT_LUNG;
            return AuscultationArea.BOWEL;
        }

        public BodySoundPopup GetBodySoundPopup(AuscultationLocation location)
        {
            BodySoundPopup popup;
            return popups.TryGetValue(location, out popup) ? popup : null;
        }

        public AuscultationArea GetSoundArea(BodySoundPopup popup)
        {
            return areas[popup];
        }

        /// <summary>
        /// Chooses the manikin drawing the listening points lie on. No drawings ship here, so every
        /// manikin gets the same plain layout; points without sounds are hidden by the caller.
        /// </summary>
        public void SetManikinVisibility(bool isInfant, bool isSimMan3G)
        {
        }
    }
}
