using System;
using System.IO;
using System.Windows.Controls;

namespace ElteNoWPF.Manikin_PC_Status
{
    /// <summary>This PC: its name and the free space of the drive the program runs from.</summary>
    public class LocalPCStatus : UserControl
    {
        private readonly TextBlock text = new TextBlock();

        public LocalPCStatus()
        {
            Content = text;
            Loaded += (s, e) => Show();
        }

        private void Show()
        {
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory));
            text.Text = Environment.MachineName + "\nFree disk space: " + (100 * drive.AvailableFreeSpace / drive.TotalSize) + "%";
        }
    }
}
