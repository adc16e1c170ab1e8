/*
 * Drives a paratrooper enemy that falls under its parachute until one unit above groundY. It then
 * drops the parachute, turns toward the player, switches to the Enemies layer and runs along the
 * ground. Every live enemy sits in the static listEnemes, which Bomb scans. DestroyStart marks the
 * enemy dead, scores a point and plays the death animation, whose event calls DestroyFinish
 * through EnemyAnimHelper. While alive, the enemy damages the Player on first contact and on every
 * frame of contact.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Entries are added in Start and removed in DestroyStart; DestroyAll destroys and clears every
    /// entry.
    /// </summary>
    public static List<Enemy> listEnemes = new List<Enemy>();

    Animator animator;
    SpriteRenderer spriteRe;
    Transform trCollider;

    bool bOnGround;

    GameObject player;
    Transform trParasuit;
    Transform trParasuitCollider;
    bool bLife = true;
    private float moveSpeedX = -2f;
    int dir = 1;
    Rigidbody rigidbody;
    private AudioSource audioSource;
    public AudioClip  audioScream;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = transform.GetComponent<AudioSource>();
        Transform trMesh;
        trMesh = transform.Find("EnemySprite");
        animator = trMesh.GetComponent<Animator>();
        spriteRe = trMesh.GetComponent<SpriteRenderer>();
        rigidbody = transform.GetComponent<Rigidbody>();
        trCollider = transform.Find("ColliderObject");
        // setDir can run before Start, while spriteRe is still null, so the facing is applied here
        // from the stored dir.
        spriteRe.flipX = dir > 0;
        player = GameController.player;
        if (!player)
        {
            player = GameObject.Find("Player");
        }

        trParasuit = transform.Find("SpriteParasuit");
        trParasuitCollider = transform.Find("ColliderParasuit");

        listEnemes.Add(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (!bLife)
        {
            return;
        }

        int parasuitHeight = 1;
        if (transform.position.y - parasuitHeight <= GlobalValues.groundY && !bOnGround)
        {
            
            Destroy(trParasuit.gameObject);
            Destroy(trParasuitCollider.gameObject);
            Vector3 vDir = player.transform.position - transform.position;
            // The facing is the negated, clamped horizontal distance to the player. With the
            // player 3.5 units to the right, -3.5 clamps to -1, and moveSpeedX -2 times -1 moves
            // right. Within one unit, the cast truncates to 0 and the enemy stands still.
            setDir((int)Mathf.Clamp((vDir.x*-1f), -1, 1));
            animator.SetBool("run", true);
            int layerEnemies = LayerMask.NameToLayer("Enemies");
            gameObject.layer = layerEnemies;
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.layer = layerEnemies;

            rigidbody.drag = 0;

            bOnGround = true;
        }
        if (bOnGround)
        {
            transform.Translate(new Vector3(moveSpeedX * Time.deltaTime * dir, 0));

        }
    }

    public bool GetOnGround()
    {
        return bOnGround;
    }

    public void setDir(int Dir)
    {
       this.dir = Dir;
       if (spriteRe)
       {
            spriteRe.flipX = dir > 0;
       }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (!bLife)
        {
            return;
        }
        
        Debug.Log(collision.other);
        if (collision.collider.tag == "Player")
        {
            Player player = collision.gameObject.transform.GetComponent<Player>();
            player.Damage(gameObject);
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        if (!bLife)
        {
            return;
        }

        if (collision.collider.CompareTag("Player"))
        {
            Player player = collision.gameObject.transform.GetComponent<Player>();
            player.Damage(gameObject);
        }
    }

    public void DestroyStart(Enemy enemy)
    {
        // bLife stops a second hit from scoring and removing the same enemy twice.
        if (!bLife)
        {
            return;
        }
        trCollider.gameObject.SetActive(false);
        if (bOnGround)
        {
            // Only a landed enemy has gravity switched off; one still in the air keeps falling
            // during its death animation.
            GetComponent<Rigidbody>().useGravity = false;
        }
        bLife = false;
        animator.SetBool("destroy", true);
        GameController.score++;
        listEnemes.Remove(enemy);
        audioSource.PlayOneShot(audioScream);
    }

    public void DestroyFinish()
    {
        Destroy(gameObject);
    }

    public static void DestroyAll()
    {
        foreach(Enemy temp in listEnemes)
        {
            GameObject.Destroy(temp.gameObject);
        }
        listEnemes.Clear();
    }

    public void ParasuitDestroyed()
    {
        rigidbody.drag = 0;
    }
}
