using UnityEngine;

public class Grow : MonoBehaviour {

	private int growValue = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// x and y each grow by 1 unit per second; z is left unchanged.
		transform.localScale = new Vector3 (transform.localScale.x + growValue * Time.deltaTime, 
			transform.localScale.y + growValue * Time.deltaTime, 
			transform.localScale.z);
	
	}
}
