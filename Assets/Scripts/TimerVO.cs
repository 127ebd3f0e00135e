/// <summary>
/// One timer's state for TimerUtl: its countdown, reload interval, remaining repeats, callback and
/// completion flag.
/// </summary>
public class TimerVO {
	public int repeat;
	public float gapTimer;
	public float timer;
	public TimerUtl.timerCall call;
	public bool isComplete;
	public string key;
}
