/*
 * Collects every MainTimeManaged object once at start and pushes one of three inspector-set speed
 * multipliers to each of them on request.
 */
using UnityEngine;

public class TimeLordController : MonoBehaviour {
	private MainTimeManaged[] traps;

	public float NormalTimeMultiplier = 1f;
	public float FastTimeMultiplier = 5f;
	public float SlowTimeMultiplier = 0.02f;
	
	void Start () {
		// The array is filled only here, so objects created after Start never receive later speed
		// changes.
		traps = FindObjectsOfType(typeof(MainTimeManaged)) as MainTimeManaged[];
	}

	public void NormalTime()
	{
		SendSpeedChangeNotification(NormalTimeMultiplier);
	}

	public void SlowDownTime()
	{
		SendSpeedChangeNotification(SlowTimeMultiplier);
	}

	public void SpeedUpTime()
	{
		SendSpeedChangeNotification(FastTimeMultiplier);
	}

	private void SendSpeedChangeNotification(float speedMultiplier)
	{
		foreach(MainTimeManaged trap in traps)
		{
			trap.ChangeSpeed(speedMultiplier);
		}
	}
}
