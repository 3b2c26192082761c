using System.Windows.Forms;
using vbAccelerator.Components.Controls;

namespace ElteNo
{
}
