/*
 * Forwards the hit, shoot, finish and fail calls from this object to the Player on its parent,
 * found once in Start.
 */
using UnityEngine;

public class PlayerAnimHelper : MonoBehaviour 
{
	Player player;

	void Start () 
	{
		Transform parent = transform.parent;
		player = parent.GetComponent<Player>();
	}
	
	void Update () 
	{
	}
	
	public void HitFinish()
	{
		player.HitFinish();
	}
	
	public void Hit()
	{
		player.Hit();
	}
	
	public void Shoot()
	{
		player.Shoot();
	}
	
	public void ShootFinish()
	{
		player.ShootFinish();
	}
	
	public void FailFinish()
	{
		player.FailFinish();
	}
}
