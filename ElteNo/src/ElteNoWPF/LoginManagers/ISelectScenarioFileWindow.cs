using System;

namespace ElteNoWPF.LoginManagers
{
    /// <summary>
    /// The window in which the user picks what to start a session with.
    /// </summary>
    public interface ISelectScenarioFileWindow
    {
        /// <summary>The item picked; null when the user cancelled.</summary>
        ScenarioFileItem SelectedItem { get; set; }

        /// <summary>Where a converted scenario is to be saved; null for the converter's own choice.</summary>
        string ForcedConverterPath { get; }

        event Action WindowClosed;

        /// <summary>With auto selection the window picks the first item by itself when shown.</summary>
        void SetAutoSelection(bool autoSelect);

        void Show();

        void Close();
    }
}
