namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:TP_PERFORMANCE_TP_EMULATION_TYPE:flogi</summary>
    public enum TpPerformanceTpEmulationType { TpIpds, TpPcl };
    /// <summary>END=SHARED:TP_PERFORMANCE_TP_EMULATION_TYPE:flogi</summary>
}
