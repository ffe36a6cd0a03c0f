namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:SERVICE_ACTION_ACTION_STATE:flogi</summary>
    public enum ServiceActionActionState { Started, Stopped };
    /// <summary>END=SHARED:SERVICE_ACTION_ACTION_STATE:flogi</summary>
}
