namespace ElteNoWPF.EventViews
{
    /// <summary>Where the events view's search goes next (published through the Messenger).</summary>
    public enum EventSearchEnum
    {
        Comment,
        TypeIn
    }
}
