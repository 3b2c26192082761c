namespace ElteNoWPF
{
    /// <summary>Whether a group of controls of a view is shown.</summary>
    public enum ControlVisibleState
    {
        Visible,
        Invisible
    }
}
