namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:SERVICE_ACTION_ACTION_TYPE:flogi</summary>
    public enum ServiceActionActionType { KomSession, SdsSession, Test };
    /// <summary>END=SHARED:SERVICE_ACTION_ACTION_TYPE:flogi</summary>
}
