/*
 * Flies a bomber sideways that makes one dive-and-climb pass once the player is within 6 units
 * horizontally, dropping a bomb every 0.6 seconds during the pass. Update computes a vertical
 * offset from a sine wave and applies it together with the horizontal move in one Translate. The
 * object is destroyed two seconds after it passes the far border.
 */
using UnityEngine;

public class AircraftGun : AircraftBase
{
    bool bFire;
    public GameObject prefabBomb;
    float moveSpeed = 6f;
    int dir = 1;
    GameObject obPlayer;
    private float sinValue;
    /// <summary>
    /// -1 marks that the pass has not yet recorded its starting height.
    /// </summary>
    float startManevrY = -1;
    private bool bManevr;
    private bool bManevrWas;
    float delayDropBomb = 0.6f;
    float currDBValue;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        obPlayer = GameController.player;
        if (moveSpeed < 0)
        {
            dir = 1;
        }
        else
        {
            dir = -1;
        }

        aircraftSprite.flipX = moveSpeed > 0;
        AircraftName = "AircraftGun";
    }

    // Update is called once per frame
    void Update()
    {
        float offY = 0;
        // bManevrWas latches when the first pass ends, so the aircraft never repeats the maneuver.
        if (!bManevrWas)
        {
            if (obPlayer)
            {
                if (Mathf.Abs(obPlayer.transform.position.x - transform.position.x) < 6f)
                {
                    bManevr = true;
                }
                if (bManevr)
                {
                    if (startManevrY < 0)
                    {
                        startManevrY = transform.position.y;
                    }
                    sinValue += Time.deltaTime * 2f;
                    offY = Mathf.Sin(sinValue);
                    // Vertical motion is -sin times 6, so the first half-cycle descends and the
                    // second climbs. The pass ends once sin is negative and the height is back
                    // within 0.2 of the start.
                    float dvLimit = 0.2f;
                    if (offY < 0)
                    {
                        if (transform.position.y >= startManevrY - dvLimit)
                        {
                            bManevr = false;
                            bManevrWas = true;
                        }
                    }
                    // currDBValue starts at 0, so the first bomb falls on the frame the pass
                    // begins.
                    if (currDBValue <= 0)
                    {
                        DropBomb();
                        currDBValue = delayDropBomb;
                    }
                    else
                    {
                        currDBValue -= Time.deltaTime;
                    }
                }
            }
        }

        transform.Translate(new Vector3(moveSpeed * Time.deltaTime, - offY * Time.deltaTime * 6, 0));
        
        if (moveSpeed > 0)
        {
            
            if (transform.position.x > GlobalValues.borderFinishRight)
            {
                Destroy(gameObject, 2f);
            }
        }
        else
        {
            if (transform.position.x < GlobalValues.borderFinishLeft)
            {
                Destroy(gameObject, 2f);
            }
        }
    }

    public void SetMoveSpeed(float Speed)
    {
        this.moveSpeed = Speed;
        if (aircraftSprite)
        {
            aircraftSprite.flipX = moveSpeed > 0;
        }
    }

    void DropBomb()
    {
        GameObject obBomb = Instantiate(prefabBomb);
        obBomb.transform.position = transform.position;
    }
}
