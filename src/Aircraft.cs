/*
 * Flies a spawner aircraft sideways and drops an Enemy prefab at its own position every timerdelay
 * seconds. When it crosses the far border, spawning stops and the object is destroyed two seconds
 * later. Start reads the child sprite through Init, then picks the facing and the enemy direction
 * from the sign of moveSpeed. SetMoveSpeed, SetCurrTimeSpawnEnemy and SetDelayTimeSpawnEnemy let a
 * spawner adjust it after creation.
 */
using UnityEngine;

public class Aircraft : AircraftBase
{
    public GameObject prefabEnemy;
    private float currTimer;
    private bool bStopSpawn;
    private float timerdelay = 10f;
    private float moveSpeed = 2f;
    private int dir = 1;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        // dir takes the opposite sign to moveSpeed, so the default 2 gives dir -1, which is passed
        // to each spawned Enemy.
        if (moveSpeed < 0)
        {
            dir = 1;
        }
        else
        {
            dir = -1;
        }

        aircraftSprite.flipX = moveSpeed > 0;
        AircraftName = "Aircraft";
    }

    // Update is called once per frame
    void Update()
    {

        transform.Translate(new Vector3(moveSpeed * Time.deltaTime, 0, 0));
        currTimer += Time.deltaTime;
        // The timer resets even when prefabEnemy is unset; with timerdelay 10 and
        // SetCurrTimeSpawnEnemy(8), the first drop comes just over 2 seconds in.
        if (currTimer > timerdelay && !bStopSpawn)
        {
            if (prefabEnemy)
            {
                CreateEnemy();
            }
            currTimer = 0;
        }

        if (moveSpeed > 0)
        {
            if (transform.position.x > GlobalValues.borderFinishRight)
            {
                bStopSpawn = true;
                Destroy(gameObject, 2f);
            }
        }
        else
        {
            if (transform.position.x < GlobalValues.borderFinishLeft)
            {
                bStopSpawn = true;
                Destroy(gameObject, 2f);
            }
        }
    }

    void CreateEnemy()
    {
        GameObject obEnemy = Instantiate(prefabEnemy);
        obEnemy.transform.position = transform.position;
        Enemy enemy = obEnemy.transform.GetComponent<Enemy>();
        enemy.setDir(dir);
    }

    public void SetMoveSpeed(float Speed)
    {
        this.moveSpeed = Speed;
        if (aircraftSprite)
        {
            aircraftSprite.flipX = moveSpeed > 0;
        }
    }

    public void SetCurrTimeSpawnEnemy(float time)
    {
        currTimer = time;
    }

    public void SetDelayTimeSpawnEnemy(float time)
    {
        timerdelay = time;
    }

    public static void DestroyAll()
    {
        GameObject[] aircrafts = GameObject.FindGameObjectsWithTag("Aircraft");
        foreach(GameObject aircraft in aircrafts)
        {
            GameObject.Destroy(aircraft);
        }
    }
}
