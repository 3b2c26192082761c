/*
 * Declares a three-state correctness enum and a delegate type passing a counter's new value.
 */
using System.Windows.Forms;

namespace ElteNo
{
    public enum CorrectnessEnum
    {
        UNKNOWN,
        CORRECT,
        WRONG
    }

    public delegate void CounterChanged(int newValue);
}
