using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// A model-control button: one click tells the model through the pressed delegate. The Name stays
    /// "ModelControlButton", which is how ModelControlContainer pairs buttons into a container.
    /// </summary>
    public class ModelControlButton : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
    {
        private readonly ModelButtonPressed pressed;
        private readonly btnGradientGray theButton;

        public ModelControlButton(string guiName, ModelButtonPressed pressed, ToolTipImproved toolTip)
        {
            this.pressed = pressed;
            Name = "ModelControlButton";
            theButton = new btnGradientGray();
            theButton.Name = "theButton";
            theButton.Text = guiName;
            theButton.MinimumSize = new Size(50, 22);
            theButton.AutoSize = true;
            theButton.Click += new EventHandler(theButton_Click);
            Controls.Add(theButton);
            AutoSize = true;
            if (toolTip != null)
                toolTip.SetToolTip(theButton, guiName);
            GenericEventRegister(this, theButton);
        }

        public Button TheButton
        {
            get { return theButton; }
        }

        /// <summary>Shows the button greyed out with a cross: the action is not available now.</summary>
        public void SetGrayCross()
        {
            theButton.Enabled = false;
            theButton.Text = "\u2715 " + theButton.Text;
        }

        private void theButton_Click(object sender, EventArgs e)
        {
            if (pressed != null)
                pressed();
        }
    }
}
