/*
 * Borderless list-box form that opens without taking focus from the active window.
 */
using System.Windows.Forms;

namespace ElteNo
{
  public partial class ActionResultBoxForm : Form
  {
    protected override bool ShowWithoutActivation
    {
      get { return true; }
    }

    public ActionResultBoxForm()
    {
      InitializeComponent();
    }
  }
}
