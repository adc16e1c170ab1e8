/*
 * A rocket falls with a parachute, registers in the static listRockets, and once at or below
 * GlobalValues.groundY loses the parachute and moves to the Rockets layer. Action launches only a
 * landed rocket: upward acceleration lifts it until it rises above its start height, where it is
 * removed. Striking an Aircraft-tagged collider on the way damages that aircraft and shows the
 * explosion.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rocket : MonoBehaviour 
{
	bool bOnGround = false;
	Transform trParasuit;
	Transform ColliderOb;
	
	public GameObject TrailOb;
	public GameObject ExplodeOb;
	
	Vector3 vectorForce = new Vector3(0,100,0);

	float startY;
	
	bool bAction;
	
	public static List<Rocket> listRockets = new List<Rocket>();

	Rigidbody rigidbody;
	SpriteRenderer spriteRenderer;

	void Start () 
	{
		startY = transform.position.y;
		trParasuit = transform.Find("SpriteParasuit");
		listRockets.Add(this);
		
		rigidbody = GetComponent<Rigidbody>();
		ColliderOb = transform.Find("ColliderObject");

		Transform trSprite = transform.Find("Sprite");
		spriteRenderer = trSprite.GetComponent<SpriteRenderer>();
	}
	
	void Update () 
	{
		// bOnGround makes this run once, so the parachute is destroyed only once.
		if(transform.position.y <= GlobalValues.groundY && bOnGround == false)
		{
			Destroy(trParasuit.gameObject);
			
			int newLayer = LayerMask.NameToLayer("Rockets");
			gameObject.layer = newLayer;
			ColliderOb.gameObject.layer = newLayer;
			bOnGround = true;
		}
		
		if(bAction)
		{
			rigidbody.AddForce(vectorForce, ForceMode.Acceleration);
			
			if(transform.position.y > startY)
			{
				listRockets.Remove(this);
				Destroy(gameObject);
			}
		}
	}
	
	public void Action()
	{
		if(bOnGround == false) return;
		TrailOb.gameObject.SetActive(true);
		bAction = true;
	}
	
	public void DestroyStart(Rocket rocket)
	{
		listRockets.Remove(rocket);
	}
	
	public void DestroyFinish()
	{
		Destroy(gameObject);
	}
	
	public static void DestroyAll()
	{
		foreach(Rocket rkt in listRockets)
		{
			Destroy(rkt.gameObject);
		}
		listRockets.Clear();
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(!bAction) return;
		
		if(collision.collider.CompareTag("Aircraft"))
		{
			rigidbody.Sleep();
			bAction = false;
			GameObject ob = collision.transform.parent.gameObject;
			AircraftBase aircraft = ob.GetComponent<AircraftBase>();
			aircraft.Damage();
			ExplodeStart();
		}
	}
	
	public void ExplodeStart()
	{
		ExplodeOb.SetActive(true);
		spriteRenderer.enabled = false;
	}
}
