/*
 * Moves a cloud right at a random speed and destroys spawned copies once they pass x = 26.
 */
using System;
using UnityEngine;

[Serializable]
public class CloudMove : MonoBehaviour
{
    public float R;

    public virtual void Start()
    {
        R = UnityEngine.Random.Range(0.4f, 1.14f);
    }

    public virtual void Update()
    {
        Vector3 position = transform.position;
        position.x += R * Time.deltaTime;
        transform.position = position;
        // Only objects whose name contains "Clone" are destroyed, so an original placed in the
        // scene keeps drifting.
        if (gameObject.transform.position.x > 26 && gameObject.name.Contains("Clone")) Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
