/*
 * Declares a delegate type that passes a countdown's new integer value.
 */
using System.Windows.Forms;

namespace ElteNo
{
    public delegate void CountdownChanged(int newValue);
}
