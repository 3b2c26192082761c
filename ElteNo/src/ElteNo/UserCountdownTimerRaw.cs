/*
 * Declares a delegate type that passes a countdown's running state as a bool.
 */
using System.Windows.Forms;

namespace ElteNo
{
    public delegate void CountdownRunningChanged(bool running);
}
