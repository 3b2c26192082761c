namespace ElteNoWPF.EventViews
{
    /// <summary>Asks (through the Messenger) for the comment dialog with a comment already filled in.</summary>
    public class AddCommentMessage
    {
        public string Comment { get; set; }
    }
}
