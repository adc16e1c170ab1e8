/*
 * A horizontal projectile that stays idle until Go gives it a direction. It then moves at 6 units
 * per second, destroys any "Enemy" it touches, and removes itself 2 seconds after passing the far
 * border.
 */
using UnityEngine;

public class SuperHit : MonoBehaviour
{
	private bool bStart = false;
	private float moveSpeedX = 6f;
	private int dir = 1;

	// Use this for initialization
	void Start ()
	{
	}

	public void Go (int Dir)
	{
		dir = Dir;
		bStart = true;

		SpriteRenderer spriteArrow = transform.GetComponent<SpriteRenderer> ();
		// The sprite is mirrored for leftward travel.
		spriteArrow.flipX = dir < 0;
	}

	// Update is called once per frame
	void Update ()
	{
		if (!bStart) {
			return;
		}

		transform.Translate (new Vector3 (moveSpeedX * dir * Time.deltaTime, 0, 0));

		if (dir > 0) {
			if (transform.position.x > GlobalValues.borderFinishRight) {
				Destroy (gameObject, 2.0f); 
			}
		} else if (transform.position.x < GlobalValues.borderFinishLeft) {
			Destroy (gameObject, 2.0f); 
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Enemy") {
			// The tagged collider sits on a child object, and the Enemy component is read from its
			// parent.
			Transform parentTransform = other.transform.parent;

			Enemy e = parentTransform.GetComponent<Enemy> ();

			e.DestroyStart (e);
		}
	}
}
