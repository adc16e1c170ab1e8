/*
 * Forwards explosion events to the parent Rocket: Explode takes it off the list and DestroyFinish
 * destroys it.
 */
using UnityEngine;

public class RocketAnimHelper : MonoBehaviour 
{
	Rocket rocket;

	void Start () 
	{
		Transform parent = transform.parent;
		rocket = parent.GetComponent<Rocket>();
	}
	
	void Update () 
	{
	}
	
	public void Explode() 
	{
		rocket.DestroyStart(rocket);
	}
	
	public void DestroyFinish()
	{
		rocket.DestroyFinish();
	}
}
