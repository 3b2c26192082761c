namespace ElteNoWPF
{
    public delegate void NeedAttentionHandler(object sender, NeedAttentionArgs e);

    /// <summary>A pane's content that can ask the main window for the user's attention.</summary>
    public interface INeedAttentionInterface
    {
        event NeedAttentionHandler NeedAttention;

        void setNeedAttention();
    }
}
