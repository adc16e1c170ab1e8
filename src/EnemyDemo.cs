using UnityEngine;

/// <summary>
/// Has no behaviour; empty Start and Update leave the object untouched.
/// </summary>
public class EnemyDemo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
}
