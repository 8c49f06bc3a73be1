/// <summary>
/// Three timer kinds with implicit values 0, 1 and 2.
/// </summary>
public enum TimerType 
{
	Analog, AnalogShort, Digital
}
