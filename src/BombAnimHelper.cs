using UnityEngine;

/// <summary>
/// Sits on a child object so that animation events can reach the parent Bomb.
/// </summary>
public class BombAnimHelper : MonoBehaviour
{
    /// <summary>
    /// Requires the parent to have a Bomb component.
    /// </summary>
    Bomb bomb;
    // Start is called before the first frame update
    void Start()
    {
        Transform tr = transform.parent;
        bomb = tr.GetComponent<Bomb>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Explode()
    {
        bomb.Explode();
    }

    public void DestroyFinish()
    {
        bomb.DestroyFinish();
    }
}
