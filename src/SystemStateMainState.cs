/*
 * Names the main states the system reports; the 34 members take implicit values 0 to 33, so
 * inserting or reordering shifts later numbers.
 */
namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:SYSTEM_STATE_MAIN_STATE:flogi</summary>
    public enum SystemStateMainState
    {
        /// <summary>
        /// Value 0, so a default-initialized field reads as Initializing.
        /// </summary>
        Initializing,
        WarmingUp,
        PleaseTurnOnEngine,
        Ready,
        ReadyMicr,
        WaitingForRip,
        Printing,
        PrintingMicr,
        Stopped,
        OnHold,
        ShuttingDown,
        EnergySaveMode,
        Resume,
        Error,
        MaintenanceRequired,
        MaintenanceActive,
        GoingToMaintenance,
        GoingToService,
        GoingToSleep,
        RestoringEngineBackup,
        EngineSoftwareDownloadBusy,
        Cleaning,
        Cooling,
        Calibrating,
        Adjusting,
        HeatingGlue,
        GluingBook,
        StirringToner,
        Offline,
        Conditioning,
        Degassing,
        SynchronizingMedia,
        ActionRequired,
        /// <summary>
        /// Last member, value 33; members appended after it leave existing values unchanged.
        /// </summary>
        PrepareToPrint
    };
    /// <summary>END=SHARED:SYSTEM_STATE_MAIN_STATE:flogi</summary>
}
