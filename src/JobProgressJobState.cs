namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:JOB_PROGRESS:flogi</summary>
    public enum JobProgressJobState { Started, Printing, Printed, Suspended };
    /// <summary>END=SHARED:JOB_PROGRESS:flogi</summary>
}
