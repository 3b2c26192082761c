namespace Zalrevel.Startup
{
    /// <summary>
    /// Tells the wizard how to react to the state of a restored connection.
    /// </summary>
    public enum ConnectionRestoredResult
    {
        /// <summary>
        /// The error is acceptable, allow the wizard to continue.
        /// </summary>
        Accept,
        /// <summary>
        /// The error is scary, retry the last step.
        /// </summary>
        TryAgain,
        /// <summary>
        /// The error is totally un-acceptable, fail.
        /// </summary>
        Fail
    }
}
