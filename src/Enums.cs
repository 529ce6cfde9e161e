/// <summary>
/// Held in Game.alertType; alertOff and the crouch-exit helpers reset it to NONE.
/// </summary>
public enum ALERT
{
	NONE, 
	CROUCH, 
	USE, 
	MAP2_TUMBLER,
	MAP3_TUMBLER,
	MAP4_TUMBLER,
	MAP5_TUMBLER1,
	MAP5_TUMBLER2,
	MAP7_TUMBLER,
	MAP8_TUMBLER_1,
	MAP8_TUMBLER_2,
	MAP8_TUMBLER_3,
	MAP10_TUMBLER_1,
	MAP10_TUMBLER_2,
	MAP10_TUMBLER_3,
	MAP12_TUMBLER
}

public enum BARRIER
{
	LEFT_ENTER,
	LEFT_EXIT,
	RIGHT_ENTER,
	RIGHT_EXIT
}

public enum BARRIER_STATE
{
	UP,
	DOWN
}

public enum CLOCK_STATE
{
	ROTATING,
	STOPPING,
	STARTING
}

public enum DOOR_STATE
{
	OPENED, 
	CLOSED
}
