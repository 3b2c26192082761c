// TEMPORARY (branch w10 only): the start-session step calls two classes that other branches bring into
// the build (ElteNo.ImplementedMediaTransferDialog: w8f; ElteNo.WaitForConversionForm: w8wpf), while
// those branches need this branch's StartupLib. Until they are merged, these declarations let the
// wizard build; they refuse to work. Delete this file when the two classes are in the build.
using System;

namespace ElteNo
{
    public class WaitForConversionForm : System.Windows.Forms.Form
    {
        public string Scenario;
        public string ForcedPath;
        public string ConvertedScenario;

        public WaitForConversionForm()
        {
            throw new NotSupportedException("WaitForConversionForm is not in this build yet");
        }
    }
}
