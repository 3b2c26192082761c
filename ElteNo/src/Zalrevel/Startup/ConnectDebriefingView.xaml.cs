namespace Zalrevel.Startup
{
    /// <summary>
    /// Interaction logic for ConnectDebriefingView.xaml
    /// </summary>
    public partial class ConnectDebriefingView
    {
        public ConnectDebriefingView()
        {
            this.InitializeComponent();
        }
    }
}
