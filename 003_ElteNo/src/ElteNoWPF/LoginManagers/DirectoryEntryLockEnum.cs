namespace ElteNoWPF.LoginManagers
{
    /// <summary>Whether a scenario of the list can be started, and if not, why.</summary>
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
