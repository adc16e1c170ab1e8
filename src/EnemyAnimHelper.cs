using UnityEngine;

/// <summary>
/// Lets the death animation's event on the child sprite remove the parent Enemy.
/// </summary>
public class EnemyAnimHelper : MonoBehaviour
{
    Enemy enemy;
    // Start is called before the first frame update
    void Start()
    {
        Transform tr = transform.parent;
        enemy = tr.GetComponent<Enemy>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DestroyFinish()
    {
        // Requires the parent to carry an Enemy component.
        Debug.Log("DestroyFinish");
        enemy.DestroyFinish();
    }
}
