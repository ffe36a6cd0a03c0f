namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:RIP_PERFORMANCE_EMULATION_TYPE:flogi</summary>
    public enum RipPerformanceEmulationType { Pcl, Pdf, Ps, Xps, Ppml, Unknown };
    /// <summary>END=SHARED:RIP_PERFORMANCE_EMULATION_TYPE:flogi</summary>
}
