/*
 * Handles a dropped bomb: a collision hides its sprite and activates the explode child. That
 * child's animation events reach Explode and DestroyFinish through BombAnimHelper. Explode damages
 * the player when within 6 units horizontally, at any height, then kills nearby enemies.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    bool bOnGround;
    public GameObject explodeGO;
    SpriteRenderer spriteRe;
    GameObject playerOb;
    float radiusEx = 6f;

    // Start is called before the first frame update
    void Start()
    {
        Transform trSprite = transform.Find("Sprite");
        spriteRe = trSprite.GetComponent<SpriteRenderer>();
        playerOb = GameController.player;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ExplodeStart()
    {
        spriteRe.enabled = false;
        explodeGO.SetActive(true);
    }

    public void Explode()
    {
        float dX = playerOb.transform.position.x - transform.position.x;
        if (Mathf.Abs(dX) < radiusEx)
        {
            Player player = playerOb.transform.GetComponent<Player>();
            player.Damage(gameObject);

        }

        DamageEnemies();
    }

    void DamageEnemies()
    {
        bool bDestroy = false;
        // An enemy counts as hit when it is within 6 units vertically and radiusEx horizontally.
        foreach(Enemy enemy in Enemy.listEnemes)
        {
            Vector3 vecDist = transform.position - enemy.transform.position;
            if (Mathf.Abs(vecDist.y) > 6f)
            {
                continue;
            }

            if (Mathf.Abs(vecDist.x) < radiusEx)
            {
                // DestroyStart removes the enemy from listEnemes, which would break this
                // enumeration. So the loop stops after one hit and the method recurses to rescan
                // the updated list until no enemy in range remains.
                enemy.DestroyStart(enemy);
                bDestroy = true;
                break;
            }
        }
        if (bDestroy)
        {
            DamageEnemies();
        }
    }

    void DamageRockets()
    {
        bool bDestroy = false;
        foreach (Rocket temp in Rocket.listRockets)
        {
            Debug.Log(temp.transform.position);
            Vector3 vecDist = transform.position - temp.transform.position;
            Debug.Log(vecDist);
            if (Mathf.Abs(vecDist.y) > 6f)
            {
                continue;
            }

            if (Mathf.Abs(vecDist.x) < radiusEx)
            {
                temp.ExplodeStart();
                bDestroy = true;
                break;
            }
        }
        if (bDestroy)
        {
            DamageRockets();
        }
    }

    /// <summary>
    /// Removes the whole bomb object once the explosion animation ends.
    /// </summary>
    public void DestroyFinish()
    {
        Destroy(this.gameObject);
    }

    private void OnCollisionEnter(Collision collision)
    {
        ExplodeStart();
    }
}
