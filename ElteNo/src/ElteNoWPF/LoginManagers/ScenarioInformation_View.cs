using System;
using System.IO;
using System.Windows.Controls;

namespace ElteNoWPF.LoginManagers
{
    /// <summary>
    /// A scenario file: its name, the manikin it would run on, and whether it can be started.
    /// </summary>
    public class ScenarioInformation_View : UserControl
    {
        private readonly TextBlock text = new TextBlock { TextWrapping = System.Windows.TextWrapping.Wrap };

        public ScenarioInformation_View()
        {
            Content = text;
        }

        /// <summary>Shows the scenario of the file; false when there is no such file.</summary>
        public bool SetScenarioInformationFromFile(string name, string path, string manikinKind, int executerVersion, DirectoryEntryLockEnum lockedState,
            object filter, System.Windows.Forms.Form ownerForm, Action<string> scenarioSelectionCallback)
        {
            if (!File.Exists(path))
            {
                text.Text = name;
                return false;
            }
            text.Text = name + " (" + manikinKind + ")"
                + (lockedState == DirectoryEntryLockEnum.Available ? "" : Environment.NewLine + lockedState);
            return true;
        }
    }
}
