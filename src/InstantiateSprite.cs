/*
 * Spawns each cloud prefab in turn at this object's position, waiting a random 5 to 9 seconds
 * between spawns, and repeats the cycle indefinitely.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class InstantiateSprite : MonoBehaviour
{
    public GameObject[] clouds;
    public int seconds;

    public InstantiateSprite()
    {
        seconds = 5;
    }

    public virtual IEnumerator Start()
    {
        for (var i = 0; i < clouds.Length; i = i + 1)
        {
            Instantiate(clouds[i], transform.position, Quaternion.identity);
            seconds = UnityEngine.Random.Range(5, 10);
            yield return new WaitForSeconds(seconds);
            // Setting i to -1 lets the loop increment restart it at 0; an empty array skips the
            // loop entirely.
            if (i == clouds.Length - 1) i = -1;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
