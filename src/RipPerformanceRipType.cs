namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:RIP_PERFORMANCE_RIP_TYPE:flogi</summary>
    public enum RipPerformanceRipType { Prerip, Jitrip };
    /// <summary>END=SHARED:RIP_PERFORMANCE_RIP_TYPE:flogi</summary>
}
