/// <summary>
/// Map 10's three switches behave as TriggerTumbler; the scene sets tumbler to TUMBLER_1,
/// TUMBLER_2 or TUMBLER_3 and alert to the matching MAP10_TUMBLER_ alert.
/// </summary>
public class TriggerTumblerMap10 : TriggerTumbler
{
}
