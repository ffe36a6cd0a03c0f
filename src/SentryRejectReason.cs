namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:SENTRY_REJECT_REASON:flogi</summary>
    public enum SentryRejectReason
    {
        /// <summary>
        /// Values follow declaration order, so reordering changes what both sides of the interface
        /// decode.
        /// </summary>
        DeformationFirstPass,
        DeformationSecondPass,
        IncorrectSheetWidth,
        IncorrectSheetLength,
        RegistrationOutOfRange
    };
    /// <summary>END=SHARED:SENTRY_REJECT_REASON:flogi</summary>
}
