/*
 * Periodically spawns rockets at a random x between the finish borders, at a randomized interval.
 * The timer advances only while UpdateSpawn is called.
 */
using UnityEngine;

public class SpawnRocket : MonoBehaviour
{
	public GameObject prefabRocket;
	private float currTimer = 0.0f;
	private float timerdelay = 20.0f;
	private float Starttimerdelay = 20.0f;
	private int ranAddValue = 10;

	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void UpdateSpawn ()
	{
		currTimer += Time.deltaTime;
		if (currTimer > timerdelay) {
			int x = Random.Range ((int)GlobalValues.borderFinishLeft, (int)GlobalValues.borderFinishRight);
			// Spawning is capped at 3 live rockets, but the timer below still resets when a spawn
			// is skipped.
			if (Rocket.listRockets.Count < 3) {
				CreateRocket (x);
			}
			timerdelay = Starttimerdelay;
			// Integer Random.Range excludes its upper bound, so the next delay falls between 10
			// and 29 seconds.
			timerdelay += Random.Range (-ranAddValue, ranAddValue);
			currTimer = 0.0f;
		}
	}

	void CreateRocket (float x)
	{
		GameObject go = Instantiate (prefabRocket);
		go.transform.position = new Vector3 (x, transform.position.y, transform.position.z);
	}
}
