/*
 * Login step of the startup wizard. When the step starts it loads username, password, institution
 * and organization from simmanager_lib.Registry, lets the view edit them, and writes them back
 * before leaving the step in any direction. Back returns to the previous step. The institution
 * link advances with ForceNextObject set to the institution-selection result, and Next advances
 * with ForceNextObject cleared. The remember flags decide whether credentials are saved or blanked
 * in the registry, and hovering the institution link toggles a tooltip and a hand cursor together.
 */
using ElteNo.Properties;
using System;
using System.Threading;
using System.Windows.Input;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using ObsaVex;

namespace Zalrevel.Startup
{
    internal class SelectSimManagerAccountLoginViewModel : WizardStep
    {
        private bool showHandCursor;
        private bool showChangeInstitutionTooltip;

        private string username;
        private string password;
        private string institution;
        private string organization;
        private bool rememberUsername;
        private bool rememberPassword;

        /// <summary>
        /// Chains to the service constructor, passing null.
        /// </summary>
        public SelectSimManagerAccountLoginViewModel()
            : this(null)
        {
        }

        public SelectSimManagerAccountLoginViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
        }

        public override void Start(CancellationToken cancellationToken)
        {
            // UI overrides
            Username = simmanager_lib.Registry.Username;
            // The remember boxes start ticked only when a stored value exists, so an empty or
            // missing stored username leaves RememberUsername false.
            RememberUsername = !String.IsNullOrEmpty(Username);
            Password = simmanager_lib.Registry.Password;
            RememberPassword = !String.IsNullOrEmpty(Password);
            Institution = simmanager_lib.Registry.Institution;
            Organization = simmanager_lib.Registry.Organization;
            // Clears the log's error flag each time the step starts.
            Log.IsError = false;
        }

        protected virtual void GoBack()
        {
            PersistChoices();
            Back();
        }

        protected virtual void SelectInstitution()
        {
            PersistChoices();
            // ForceNextObject is set before Next so the advance carries the institution-selection
            // result. GoNext clears it, so a value left over from this path is not reused.
            ForceNextObject = SelectTaskViewModel.ResultEnum.SimManagerSelectInstitution;
            Next();
        }

        protected virtual void GoNext()
        {
            // Store UI settings
            PersistChoices();

            ForceNextObject = null;
            Next();
        }

        /// <summary>
        /// Runs on every exit from the step. An unticked remember box writes an empty string over
        /// the stored value, so unticking RememberPassword and pressing Next erases a previously
        /// saved password.
        /// </summary>
        private void PersistChoices()
        {
            if (RememberUsername)
            {
                simmanager_lib.Registry.Username = Username;
            }
            else
            {
                simmanager_lib.Registry.Username = "";
            }

            if (RememberPassword)
            {
                simmanager_lib.Registry.Password = Password;
            }
            else
            {
                simmanager_lib.Registry.Password = "";
            }
            // Institution is read from its backing field, so when none was chosen an empty
            // string is stored rather than the placeholder prompt text.
            simmanager_lib.Registry.Institution = institution ?? "";
            // Organization is stored as it is, including null, with no placeholder or fallback.
            simmanager_lib.Registry.Organization = Organization;
        }

        protected virtual void SetTooltip(bool value)
        {
            ShowChangeInstitutionTooltip = value;
        }

        public ICommand SelectInstitutionCommand { get { return new RelayCommand(o => SelectInstitution()); } }

        public ICommand MouseEnterCmd { get { return new RelayCommand(o => SetTooltip(true)); } }
        public ICommand MouseLeaveCmd { get { return new RelayCommand(o => SetTooltip(false)); } }

        public ICommand NextCommand { get { return new RelayCommand(o => GoNext()); } }
        public ICommand BackCommand { get { return new RelayCommand(o => GoBack()); } }

        public string LogInText { get { return Resources.SimStorePleaseLoginText; } }
        /// <summary>
        /// Gives a hand cursor only while showHandCursor is true, and
        /// ShowChangeInstitutionTooltip's setter keeps that field equal to the tooltip flag.
        /// </summary>
        public Cursor ActiveCursor { get { return showHandCursor ? Cursors.Hand : null; } }
        public bool ShowChangeInstitutionTooltip
        {
            get { return showChangeInstitutionTooltip; }
            // There is no equality check here, so every set raises notifications for both this
            // property and ActiveCursor, because the cursor is derived from the same value.
            set
            {
                showChangeInstitutionTooltip = value;
                showHandCursor = value;
                NotifyPropertyChanged(() => ShowChangeInstitutionTooltip);
                NotifyPropertyChanged(() => ActiveCursor);
            }
        }
        public string InstitutionHeader { get { return Resources.SimStoreInstitutionLabel + ":"; } }
        public string UsernameText { get { return Resources.SimStoreUsername + ";"; } }
        public string RememberUsernameText { get { return Resources.SimStoreRememberUsername; } }
        public string PasswordText { get { return Resources.SimStorePassword + ";"; } }
        public string RememberPasswordText { get { return Resources.SimStoreRememberPassword; } }
        public string Username
        {
            get { return username; }
            set
            {
                // The setters skip assignment and notification when the value is unchanged, so
                // Start re-reading an identical registry value raises no change.
                if (username == value) { return; }
                username = value;
                NotifyPropertyChanged(() => Username);
            }
        }
        public string Password
        {
            get { return password; }
            set
            {
                if (password == value) { return; }
                password = value;
                NotifyPropertyChanged(() => Password);
            }
        }
        public string Institution
        {
            // An empty or null institution displays as the localized please-select text, while the
            // backing field keeps the raw value.
            get { return String.IsNullOrEmpty(institution) ? Resources.SimStoreInstitutionPleaseSelect : institution; }
            set
            {
                if (institution == value) { return; }
                institution = value;
                NotifyPropertyChanged(() => Institution);
            }
        }
        public string Organization
        {
            get { return organization; }
            set
            {
                if (organization == value) { return; }
                organization = value;
                NotifyPropertyChanged(() => Organization);
            }
        }
        public bool RememberUsername
        {
            get { return rememberUsername; }
            set
            {
                if (rememberUsername == value) { return; }
                rememberUsername = value;
                NotifyPropertyChanged(() => RememberUsername);
            }
        }
        public bool RememberPassword
        {
            get { return rememberPassword; }
            set
            {
                if (rememberPassword == value) { return; }
                rememberPassword = value;
                NotifyPropertyChanged(() => RememberPassword);
            }
        }
    }
}
