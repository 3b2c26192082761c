// Stands in for Lleap.Ui.Base.Helpers (outside library): what a CustomMessageBox shows.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Lleap.Ui.Base.Helpers
{
    public class CustomMessageBoxConfiguration
    {
        public CustomMessageBoxConfiguration(string text, string caption, ImageSource image, MessageBoxButton buttons)
        {
            Text = text;
            Caption = caption;
            Image = image;
            Buttons = buttons;
        }

        public string Text { get; }
        public string Caption { get; }
        public ImageSource Image { get; }
        public MessageBoxButton Buttons { get; }
        public Dictionary<MessageBoxResult, string> ButtonCustomTitles { get; set; } = new Dictionary<MessageBoxResult, string>();
        public string CheckboxText { get; set; }
        public bool CheckboxInitialValue { get; set; }
        public string HelpLinkText { get; set; }
        public Action HelpLinkAction { get; set; }
        public MessageBoxResult CloseButtonResult { get; set; } = MessageBoxResult.Cancel;
    }
}
