namespace ElteNoWPF.EventViews
{
    /// <summary>A window showing a view model (see WindowManager.CreateDialog).</summary>
    public interface IDialog
    {
        void Show();
        bool? ShowDialog();
        void Close();
    }
}
