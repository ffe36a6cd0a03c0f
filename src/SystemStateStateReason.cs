namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:SYSTEM_STATE_STATE_REASON:flogi</summary>
    public enum SystemStateStateReason
    {
        /// <summary>
        /// Undefined is value zero, so an unset reason reads as Undefined rather than as a real
        /// cause. Members take implicit sequential values, so removing or reordering one renumbers
        /// every later reason; new reasons belong after BindingWireEmpty to keep values stable
        /// across the interface.
        /// </summary>
        Undefined,
        AmbientTemperatureTooLow,
        AreaUnlocked,
        ExternalFeederOffline,
        FinisherOffline,
        FinishingCurlJam,
        FinishingOutOfSetHeight,
        FinishingOutOfTrimRange,
        FinishingTooThickToBind,
        FinishingTooThinToBind,
        KomMaintenanceRequired,
        MediaNotAssigned,
        MediaNotAvailable,
        QaMediaNotAvailable,
        NoStapledSetsWithHighVolumeMode,
        OfflineFinishingBusy,
        OutputFull,
        QaOutputFull,
        OutputTrayOpen,
        OutOfConsumable,
        OutOfCredit,
        PerfectbindingImpossible,
        PuncherDieSetNotPresent,
        ReplaceCuttingMat,
        SaddleStitchingImpossible,
        SecondFuserError,
        ShadingAdjustmentMediaNotAvailable,
        SpecContradictionInJob,
        InvalidMpmInJob,        
        StackerFrontDoorOpen,
        StackerTrayNotPresent,
        TrayEmpty,
        TrayMediaNotAvailable,
        WasteContainerFull,
        WasteContainerNotPresent,
        JobConflict,
        SuspendedByUser,
        PermanentError,
        MachineRecoverableError,
        OperatorRecoverableError,
        UserRecoverableError,
        BindingWireEmpty
    };
    /// <summary>END=SHARED:SYSTEM_STATE_STATE_REASON:flogi</summary>
}
