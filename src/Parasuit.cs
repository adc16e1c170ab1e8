/*
 * Passes any collision on this parachute object to the Enemy on its parent through
 * ParasuitDestroyed.
 */
using UnityEngine;

public class Parasuit : MonoBehaviour 
{
	Enemy enemy;
	Transform trParasuit;

	void Start () 
	{
		Transform parent = transform.parent;
		enemy = parent.GetComponent<Enemy>();
		trParasuit = transform.parent.Find("SpriteParasuit");
	}
	
	void Update () 
	{
	}
	
	void OnCollisionEnter(Collision collision)
	{
		enemy.ParasuitDestroyed();
	}
}
