/// <summary>
/// The mission zones that MissionEventsTrigger reports to MissionEvents.
/// </summary>
public enum TriggerNames
{
    getGoldKey,
    getCanister,
    getFuelType1,
    getFuelType2,
    openGate_1,
    fillGasTank,
    getInAPC,
    finalGate
}
