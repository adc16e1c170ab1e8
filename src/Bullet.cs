using UnityEngine;

/// <summary>
/// Flies straight up and is removed above the roof or when it hits an enemy.
/// </summary>
public class Bullet : MonoBehaviour
{
    public float moveSpeedY = 6f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0, moveSpeedY * Time.deltaTime, 0));

        if (transform.position.y > GlobalValues.RoofY)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Enemy hit colliders are child objects, so the Enemy component is taken from the parent.
        if (other.tag == "Enemy")
        {
            Transform trEnemy = other.transform.parent;
            Enemy enemy = trEnemy.GetComponent<Enemy>();
            // DestroyStart ignores enemies already dying, but the bullet is still used up.
            enemy.DestroyStart(enemy);
            Destroy(gameObject);
        }
    }
}
