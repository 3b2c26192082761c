/*
 * Contract for a progress message with a title and text that is shown and then closed.
 */
using System;

namespace ElteNo
{
    public interface IProgressMessage
    {
        String Title { get; set; }
        String Message { get; set; }
        void Show();
        void Close();
    }
}
