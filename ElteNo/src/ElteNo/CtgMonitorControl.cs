using System.Windows.Forms;
using CtgGUI.Ctg;
using ElteNoWPF;

namespace ElteNo
{
    /// <summary>
    /// The CTG monitor pane: the CTG library's chart of the fetal heart rate and the contractions,
    /// hosted as CtgSetupControl hosts its preset library.
    /// </summary>
    public class CtgMonitorControl : GenericUserControl
    {
        public CtgMonitorControl(Form parent) : base(parent)
        {
            DisplayName = SapsCommonResources.Translator.gettextTranslate("CTG");
            TopExtensionPanel.Controls.Add(WindowManager.CreateElementHost(new CtgMonitor_VM(SapsCommonResources.Translator.gettextTranslate("CTG monitor"))));
        }
    }
}
