/*
 * Header row whose labels sit in the same four columns as WarningBehaviourCtrl rows.
 */
using System.Windows.Forms;

namespace ElteNo
{
    public partial class WarningBehaviourHeader : UserControl
	{
		public WarningBehaviourHeader()
		{
            InitializeComponent();
		} 
	}
}
