/*
 * Hosts the WPF scenario information view inside this WinForms user control through an ElementHost
 * that fills it. Loading a scenario stores the given path and lock state on this control. It then
 * hands them to the view together with the current manikin type name and executer version read
 * from SessionManager, and returns the view's result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ElteNoWPF.LoginManagers;

using ObsaVex;

namespace ElteNo.LoginManagers
{
    public partial class ScenarioInformationControl : System.Windows.Forms.UserControl
    {
        System.Windows.Forms.Integration.ElementHost WPFHost = new System.Windows.Forms.Integration.ElementHost();

        ScenarioInformation_View view;
        private string _path;
        private DirectoryEntryLockEnum _lockedState;
        
        public string Path 
        { 
            get { return _path; } 
            set { _path = value; } 
        }

        public DirectoryEntryLockEnum LockedState
        {
            get { return _lockedState; }
            set { _lockedState = value; }
        }

        public ScenarioInformationControl()
            : base()
        {
            InitializeComponent();
            CreateView();
        }

        protected void CreateView()
        {
            // Reuses an existing view, so a second call keeps the same WPF element; the
            // constructor calls this after InitializeComponent.
            if (view == null)
            { view = new ScenarioInformation_View(); }
            WPFHost.Child = view;
            WPFHost.Dock = DockStyle.Fill;
            WPFHost.BackColor = Color.Transparent;
            this.Controls.Add(WPFHost);
        }

        public bool SetScenarioInformationFromFile(string name, string path, DirectoryEntryLockEnum lockedState, Form aOwnerForm, Action<string> scenarioSelectionCallback)
        {
            // Path and LockedState are stored before the view runs, so they hold the last
            // requested values even when the view returns false.
            Path = path;
            LockedState = lockedState;
            string manikinKind = ObsaVex.ManikinTypeManager.GetManikinTypeName(SessionManager.get().ManikinType);
            return view.SetScenarioInformationFromFile(name, path, manikinKind, SessionManager.get().ExecuterVersion, lockedState, null, aOwnerForm, scenarioSelectionCallback);
        }
    }
}
