/*
 * Shared base for target aircraft. Init must run first to cache the Sprite child's renderer and
 * the explode child. Damage shows the explosion, DestroyStart hides the plane, and DestroyFinish
 * removes it and adds score.
 */
using UnityEngine;

public class AircraftBase : MonoBehaviour
{
    protected SpriteRenderer aircraftSprite;
    protected Transform trExplode;
    protected string AircraftName = string.Empty;

    protected bool Init()
    {
        Transform tr;
        tr = transform.Find("Sprite");
        aircraftSprite = tr.GetComponent<SpriteRenderer>();
        trExplode = transform.Find("explode");
        return true;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual void Damage()
    {
        trExplode.gameObject.SetActive(true);
    }

    public virtual void DestroyStart()
    {
        aircraftSprite.enabled = false;
    }

    public virtual void DestroyFinish()
    {
        Destroy(gameObject);
        Debug.Log(AircraftName);
        // AircraftName is set in each subclass Start; AircraftGun earns 10 points and any other
        // name earns 5.
        if (AircraftName.CompareTo("AircraftGun") == 0)
        {
            GameController.score += 10;
        }
        else
        {
            GameController.score += 5;
        }
    }
}
