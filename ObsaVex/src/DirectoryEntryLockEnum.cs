namespace ElteNoWPF.LoginManagers
{
    /// <summary>
    /// Whether a scenario of the list can be started, and if not, why. Built in ObsaVex, under the
    /// name the callers give it, so that DirectoryEntry can carry it.
    /// </summary>
    public enum DirectoryEntryLockEnum
    {
        Available,
        LockedNoSubscription,
        LockedNotDownloaded,
        LockedNoSimBoxFiles,
        OnlyFor3GOrNewerPatient,
        CustomFilterBlocksScenario
    }
}
