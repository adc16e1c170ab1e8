/*
 * Spawns aircraft and aircraft guns at this object's x position and sends them sideways. Start
 * fixes the direction from the GameObject's name. Update is empty, so timed aircraft spawning
 * advances only while UpdateSpawn is called each frame. The setters store speed and timing values,
 * and each new aircraft receives them when it is created.
 */
using UnityEngine;

public class SpawnAircrafts : MonoBehaviour
{
	public GameObject prefabAircraft;
	public GameObject prefabAircraftGun;

	private float currTimer = 0.0f;
	/// <summary>
	/// Stays 0 until SetAircraftSpeed is called, so aircraft created before that get speed 0.
	/// </summary>
	private float MoveAircraftSpeed;
	private const float aircraftGunSpeed = 6f;
	private EnNameSpawn enNameSpawn;

	private float timerdelay = 10.0f;
	private float timerSpawnEnemy = 2.0f;
	private float currTimerSpawnEnemy = 2.0f;

	private float heightAircraftGun = 4.0f;

	private enum EnNameSpawn
	{
		SPAWN_LEFT = 0,
		SPAWN_RIGHT,
	}

	// Use this for initialization
	void Start ()
	{
		// Only this exact name means left; any other name is treated as the right spawner.
		if (name == "SpawnAircraftsLeft") {
			enNameSpawn = EnNameSpawn.SPAWN_LEFT;
		} else {
			enNameSpawn = EnNameSpawn.SPAWN_RIGHT;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void UpdateSpawn ()
	{
		currTimer += Time.deltaTime;

		// Strict comparison: with a delay of 10 and 0.02s frames, the spawn happens on the frame
		// that pushes currTimer past 10. The reset to 0 drops the overshoot.
		if (currTimer > timerdelay) {
			CreateAircraft ();
			currTimer = 0f;
		}
	}

	void CreateAircraft ()
	{
		GameObject go = Instantiate (prefabAircraft);

		go.transform.position = transform.position;

		Aircraft aircraft = go.transform.GetComponent<Aircraft> ();

		int dir = 1;

		// Right spawners negate the speed, so a speed of 3 becomes -3 and the aircraft travels
		// leftward.
		if (enNameSpawn == EnNameSpawn.SPAWN_RIGHT) {
			dir = -1;
		}

		aircraft.SetMoveSpeed (MoveAircraftSpeed * dir);

		//enemy
		aircraft.SetDelayTimeSpawnEnemy (timerSpawnEnemy);
		aircraft.SetCurrTimeSpawnEnemy (currTimerSpawnEnemy);
	}

	public void SetAircraftSpeed (float Speed)
	{
		MoveAircraftSpeed = Speed;
	}

	public void SetCurrDelayAircraftTime (float time)
	{
		currTimer = time;
	}

	public void SetDelayAircraftTime (float time)
	{
		timerdelay = time;
	}

	public void SetDelaySpawnEnemy (float time)
	{
		timerSpawnEnemy = time;
	}

	public void SetCurrSpawnEnemy (float time)
	{
		currTimerSpawnEnemy = time;
	}

	public void CreateAircraftGun ()
	{
		GameObject go = Instantiate (prefabAircraftGun);
		// The gun uses the fixed height of 4 instead of the spawner's own y.
		go.transform.position = new Vector3 (transform.position.x, heightAircraftGun, transform.position.z); 
		AircraftGun aircraftGun = go.transform.GetComponent<AircraftGun> ();

		int dir = 1;
		if (enNameSpawn == EnNameSpawn.SPAWN_RIGHT) {
			dir = -1;
		}

		aircraftGun.SetMoveSpeed (aircraftGunSpeed * dir);
	}
}
