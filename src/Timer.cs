using UnityEngine;

public class Timer : MonoBehaviour
{
	float startTime;

	public void Start()
	{
		startTime=Time.time;
	}

	public void reset()
	{
		Start();
	}

	public float GetElapsedSeconds()
	{
		// Counts scaled game time, so it stops while timeScale is zero.
		return Time.time-startTime;
	}
}
