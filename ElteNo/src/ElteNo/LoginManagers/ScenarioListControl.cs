/*
 * Wraps the WPF scenario list view in a WinForms user control through an ElementHost. The
 * constructor builds the view, then subscribes to its selection, double-click and filter-finished
 * events. Each one is raised again as this control's event, with this control as sender and the
 * payload copied into the WinForms-side argument types defined at the end of the file. Every
 * public method passes straight through to the view, so list loading, syncing, filtering and
 * preference storage all happen there.
 */
using System.Drawing;
using System.Windows.Forms;
using ObsaVex;

using System.Windows;
using System.Windows.Controls;
using MessageBoxWinForms = System.Windows.Forms.MessageBox;

using ElteNoWPF.LoginManagers;

namespace ElteNo.LoginManagers
{
    public partial class ScenarioListControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Docked to fill the control with a transparent background; it holds the WPF view as its
        /// child.
        /// </summary>
        System.Windows.Forms.Integration.ElementHost WPFHost = new System.Windows.Forms.Integration.ElementHost();

        public delegate void SelectedItemEventHandler( object sender, SelectedItemEventArgs e );
        public delegate void SetFilterEventHandler( object sender, SetFilterEventArgs e );

        public event SelectedItemEventHandler SelectedItemChangedEvent;
        public event SelectedItemEventHandler ItemDoubleClickedEvent;
        public event SetFilterEventHandler SetFilterDone;

        /// <summary>
        /// Assigned in CreateView; every forwarding method below dereferences it.
        /// </summary>
        ElteNoWPF.LoginManagers.ScenarioList_View view;

        public ScenarioListControl()
            : base()
        {
            InitializeComponent();
            CreateView();
            // Subscribing has to follow CreateView, because that is where view is assigned.
            view.SelectedItemChangedEvent += new ElteNoWPF.LoginManagers.ScenarioList_View.SelectedItemEventHandler( view_SelectedItemChangedEvent );
            view.ItemDoubleClickedEvent += new ElteNoWPF.LoginManagers.ScenarioList_View.SelectedItemEventHandler( view_ItemDoubleClickedEvent );
            view.SetFilterDone += new ScenarioList_View.SetFilterEventHandler( view_SetFilterDone );
        }

        /// <summary>
        /// Copies only the compatibility flag into a new argument object; nothing is raised when no
        /// one has subscribed.
        /// </summary>
        private void view_SetFilterDone( object sender, ElteNoWPF.LoginManagers.SetFilterEventArgs e )
        {
            if( SetFilterDone != null )
            {
                SetFilterDone( this, new SetFilterEventArgs( e.CompatibleManikinsInfoValid ) );
            }
        }

        protected void CreateView()
        {
            // Reuses an existing view, so a repeated call keeps the same WPF element and its
            // subscriptions.
            if( view == null )
            { view = new ElteNoWPF.LoginManagers.ScenarioList_View(); }
            WPFHost.Child = view;
            WPFHost.Dock = DockStyle.Fill;
            WPFHost.BackColor = Color.Transparent;
            this.Controls.Add( WPFHost );
        }

        /// <summary>
        /// The parameter type is fully qualified because this namespace declares its own
        /// SelectedItemEventArgs with the same name.
        /// </summary>
        private void view_SelectedItemChangedEvent( object sender, ElteNoWPF.LoginManagers.SelectedItemEventArgs e )
        {
            if( SelectedItemChangedEvent != null )
            {
                // Passes the same DirectoryEntry on, with this control in place of the view as
                // sender.
                SelectedItemChangedEvent( this, new SelectedItemEventArgs( e.DirectoryEntry ) );
            }
        }

        private void view_ItemDoubleClickedEvent( object sender, ElteNoWPF.LoginManagers.SelectedItemEventArgs e )
        {
            if( ItemDoubleClickedEvent != null )
            {
                ItemDoubleClickedEvent( this, new SelectedItemEventArgs( e.DirectoryEntry ) );
            }
        }

        /// <summary>
        /// Initialise list
        /// </summary>
        public ElteNoWPF.LoginManagers.SelectScenarioPersistedData InitializeList( bool isScenarioMode, bool isForcedScenarios )
        {
            // Returns the view's persisted selection data unchanged.
            return view.InitializeList( isScenarioMode, isForcedScenarios );
        }

        /// <summary>
        /// Update progress bar
        /// </summary>
        public void UpdateSync( int progress )
        {
            view.UpdateSync( progress );
        }

        public void UpdateList()
        {
            view.UpdateList();
        }

        public void UpdateTick()
        {
            view.UpdateTick();
        }

        public void PersistPreferences( bool isScenarioMode, bool showOnlyCompatible, string defaultBrowseFolder, string fullPath = "", bool storePathAsSelected = false )
        {
            // When callers omit them, fullPath defaults to empty and storePathAsSelected to false,
            // and the view receives those defaults.
            view.PersistPreferences( isScenarioMode, showOnlyCompatible, defaultBrowseFolder, fullPath, storePathAsSelected );
        }

        public DirectoryEntry GetSelectedItem()
        {
            return view.GetSelectedItem();
        }

        public void ClearSimStoreScenarioListOnChange()
        {
            view.ClearSimStoreScenarioListOnChange();
        }

        public void SetSelectedItem( DirectoryEntry entry )
        {
            view.SetSelectedItem( entry );
        }

        public void SetFilter( string filter, bool showOnlyCompatible )
        {
            view.SetFilter( filter, showOnlyCompatible );
        }

        public void CancelSetFilter()
        {
            view.CancelSetFilter();
        }
    }

    /// <summary>
    /// WinForms-side counterpart of the view's argument type; the entry is set once in the
    /// constructor and cannot be changed afterwards.
    /// </summary>
    public class SelectedItemEventArgs
    {
        public SelectedItemEventArgs( DirectoryEntry directoryEntry )
        {
            DirectoryEntry = directoryEntry;
        }

        public DirectoryEntry DirectoryEntry { get; private set; }
    }

    /// <summary>
    /// Carries whether the compatible-manikin information was valid when the view finished
    /// filtering; it is fixed at construction.
    /// </summary>
    public class SetFilterEventArgs
    {
        public SetFilterEventArgs( bool compatibleManikinsInfoValid )
        {
            CompatibleManikinsInfoValid = compatibleManikinsInfoValid;
        }
        public bool CompatibleManikinsInfoValid { get; private set; }
    }
}
