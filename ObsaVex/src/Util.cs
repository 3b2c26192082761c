/*
 * Gives the rest of the program access to its main WinForms form and WPF window through static
 * properties. It also provides a lazily created singleton that passes the local user id, and later
 * an initialised network client, on to the user, session and profile managers.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using Window = System.Windows.Window;




namespace ObsaVex
{
    public class Util
    {
        public static System.Windows.Forms.Form MainForm
        {
            get
            {
                // A form set explicitly always wins. Otherwise the first open form whose type name
                // contains "main" in any case is used, then the first open form, and null if no
                // form is open.
                if (mainForm != null)
                    return mainForm;

                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.GetType().Name.ToLower().Contains("main"))
                        return form;
                }

                if (System.Windows.Forms.Application.OpenForms.Count > 0)
                    return System.Windows.Forms.Application.OpenForms[0];

                return null;
            }
            set { mainForm = value; }
        }

        public static Window MainWindow
        {
            // The cast means the getter returns null when nothing has been set.
            get { return (Window)mainWindow; }
            set { mainWindow = value; }
        }
        private Util()
        {
        }

        public static Util get()
        {
            if (mInstance == null)
            {
                mInstance = new Util();
            }
            return mInstance;
        }

        public void init(String _localUserId)
        {
            UserManager.get().init(_localUserId);
        }

        public void ConnectionObtained(INetClient initializedNetClient)
        {
            UserManager.get().ConnectionObtained(initializedNetClient);
            // The client is handed to the managers in a fixed order: user, then session, then
            // profile.
            SessionManager.get().ConnectionObtained(initializedNetClient);
            ProfileManager.get().ConnectionObtained(initializedNetClient);
        }


        private static Util mInstance;
        private static System.Windows.Forms.Form mainForm;
        private static object mainWindow;  // a Window: kept as object, so that Util loads where WPF cannot (Mono)
    }

}
