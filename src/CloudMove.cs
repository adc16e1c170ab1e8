using System;
using UnityEngine;

[Serializable]
public class CloudMove : MonoBehaviour
{
    public float R;

    public virtual void Start()
    {
        // Speed in world units per second, scaled by deltaTime so drift is frame-rate independent.
        R = UnityEngine.Random.Range(0.4f, 1.14f);
    }

    public virtual void Update()
    {
        Transform transform1;
        Vector3 position1;
        transform1 = transform;
        position1 = transform.position;
        float x = position1.x + R * Time.deltaTime;
        Vector3 position2;

        position2 = position1;
        position2.x = x;
        transform1.position = position2;
        // Only copies whose name contains "Clone" are destroyed past x = 26, so the scene's own
        // cloud drifts on forever.
        if (gameObject.transform.position.x > 26 && gameObject.name.Contains("Clone")) Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
