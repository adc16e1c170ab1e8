using UnityEngine;

/// <summary>
/// Sits on a plane's explosion child and relays animation events to the parent AircraftBase.
/// </summary>
public class ExplodeTargetHelper : MonoBehaviour
{
    AircraftBase aircraftBase;

    // Start is called before the first frame update
    void Start()
    {
        Transform tr = transform.parent;
        aircraftBase = tr.GetComponent<AircraftBase>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides the plane sprite while the explosion plays.
    /// </summary>
    public void Explode()
    {
        aircraftBase.DestroyStart();
    }

    /// <summary>
    /// Removes the plane and adds its score.
    /// </summary>
    public void DestroyFinish()
    {
        aircraftBase.DestroyFinish();
    }
}
