namespace ObsaVex
{
    /// <summary>
    /// The enums below are UI-domain enums - they should not correlate with the
    /// enums in the manikin domain with the same name.
    /// There is however an intersection of terminology...
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// No license 
        /// </summary>
        None,

        /// <summary>
        /// Basic intravenous access license
        /// </summary>
        BasicIA,

        /// <summary>
        /// Full intravenous access license
        /// </summary>
        FullIA
    }
}
