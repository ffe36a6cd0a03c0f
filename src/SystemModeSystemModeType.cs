/*
 * Names the modes the system can run in; members take implicit values 0 to 7 in declaration order.
 */
namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:SYSTEM_MODE_SYSTEM_MODE_TYPE:flogi</summary>
    public enum SystemModeSystemModeType
    {
        /// <summary>
        /// Value 0, hence the default for an unassigned field.
        /// </summary>
        NormalMode,
        ServiceDuringRunMode,
        ServiceMode,
        ServiceModeAndTransactionModeWithConnectedServer,
        ServiceModeAndTransactionModeWithDisconnectedServer,
        TransactionModeWithConnectedServer,
        TransactionModeWithDisconnectedServer,
        ProfilingMode
    };
    /// <summary>END=SHARED:SYSTEM_MODE_SYSTEM_MODE_TYPE:flogi</summary>
}
