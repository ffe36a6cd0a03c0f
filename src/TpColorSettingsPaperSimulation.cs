namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:TP_COLOR_SETTINGS_PAPER_SIMULATION:flogi</summary>
    public enum TpColorSettingsPaperSimulation { NotApplicable, True, False };
    /// <summary>END=SHARED:TP_COLOR_SETTINGS_PAPER_SIMULATION:flogi</summary>
}
