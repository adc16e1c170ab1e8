/*
 * Moves the player by sideways device tilt and handles knife throws, melee hits, a single super
 * hit, and death. Button handlers only start an action by setting its flag and cooldown. Shoot,
 * Hit, FailFinish and the finish methods are called from PlayerAnimHelper on a child object; they
 * spawn the knife, strike nearby targets, and clear the flags. Damage either kills an enemy during
 * a hit or starts the fall, after which FailFinish sets GAMEOVER_STATE in GameController.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour 
{
	private bool bLife = true;
	private float maxSpeedX = 2f;
	private float speedX = 10f;
	
	public GameObject prefabBullet;
	
	public GameObject prefabSuperHit1;
	
	private float currTimerShoot;
	private float currTimerHit;
	
	private float timerShootStun = 1f;
	private float timerHitStun = 1f;
	
	private float AttackDist = 2.4f;
	
	private Transform shotPoint;
	private Animator animator;
	private SpriteRenderer spriteRe;
	
	private bool bHit;
	private bool bShoot;
	
	/// <summary>
	/// Tilt below 0.06 on the x axis is ignored.
	/// </summary>
	private float minSpeedForMove = 0.06f;
	private bool bFaceToLeft = true;
    
    private AudioSource audioSource;
    public AudioClip audioKnifeThrow;
    
    private bool bSuperHit1 = false;
    
    private float slide = 1;
    
	void Start () 
	{
		Transform spriteTrans = transform.Find("Sprite");
		animator = spriteTrans.GetComponent<Animator>();
		spriteRe = spriteTrans.GetComponent<SpriteRenderer>();
		shotPoint = transform.Find("ShotPoint").transform;
        
        audioSource = transform.GetComponent<AudioSource> ();
        bFaceToLeft = spriteRe.flipX;
	}
	
	void Update () 
	{
		
		if(GameController.GetGameState() != GlobalValues.GAME_STATE.PROCESS_STATE) return;
		if(!bLife) return;
		
		float speed = 0;
		// Example: a tilt of 0.5 gives a step of 0.5 * 10 * deltaTime, that is, 5 units per
		// second; the clamp at ±2 caps the speed at 20 units per second.
		speed = Input.acceleration.x;
		bool move = true;
		// No movement while throwing or when the tilt is inside the dead zone.
		if(bShoot == true || minSpeedForMove > Mathf.Abs(speed)) move = false;
		if(move==true)
		{
			speed = Mathf.Clamp(speed, -maxSpeedX, maxSpeedX);
			// During a hit, slide drops by deltaTime each frame down to a floor of 0.2 and scales
			// the speed; HitFinish restores it to 1.
			if(bHit)
			{
				if(slide-Time.deltaTime > 0.2f)
					slide -= Time.deltaTime;
				else slide = 0.2f;
				speed *= slide;
			}
			
			float step = speed * speedX * Time.deltaTime;
			// A move that would reach either border is skipped entirely, not shortened.
			if((transform.position.x + step) < GlobalValues.borderFinishRight) 
			{
				if(transform.position.x + step > GlobalValues.borderFinishLeft) 
				{
					transform.Translate(step, 0, 0);
				}
			}
			
			if(speed < 0) bFaceToLeft = true;
			if(speed > 0) bFaceToLeft = false;
			
			spriteRe.flipX = bFaceToLeft;
			animator.SetFloat("speed", Mathf.Abs(speed));
		}
		else
		{
			animator.SetFloat("speed", 0);
		}

		animator.SetBool("hit", bHit);
		animator.SetBool("shoot", bShoot);
			
		// Each cooldown only counts down while the other action is not in progress.
		if(currTimerShoot > 0f && bHit == false) currTimerShoot -= Time.deltaTime;
		if(currTimerHit > 0f && bShoot == false) currTimerHit -= Time.deltaTime;
	}
	
	private void StartShoot()
	{
		bShoot = true;
		currTimerShoot = timerShootStun;
        audioSource.PlayOneShot (audioKnifeThrow);

	}
	
	public void Shoot()
	{
		GameObject bullet = Instantiate(prefabBullet);
		
		bullet.transform.position = shotPoint.position;
		currTimerShoot = timerShootStun;
	}
	
	/// <summary>
	/// Shoot and ShootFinish both restart the cooldown, so the one-second wait counts from the end
	/// of the throw.
	/// </summary>
	public void ShootFinish()
	{
		bShoot = false;
		currTimerShoot = timerShootStun;
	}
	
	private void StartHit()
	{
		bHit = true;
		currTimerHit = timerHitStun;
	}	
	
	/// <summary>
	/// Picks the nearest listed enemy on the facing side within 6 units vertically, then destroys
	/// it only if it is within AttackDist (2.4) in x. For example, facing left with enemies 1.5 and
	/// 3 units to the left, the one at 1.5 is hit; a lone enemy 3 units away is missed.
	/// </summary>
	private void HitEnemy()
	{
		Enemy hitEnemyOb = null;
		float dist = 1000;
		
		foreach(Enemy enemyOb in Enemy.listEnemes)
		{
			Vector3 dif = transform.position - enemyOb.transform.position;
			
			if(Mathf.Abs(dif.y) > 6) continue;
			
			if(bFaceToLeft)
			{
				if(dif.x > 0)
				{
					if(Mathf.Abs(dif.x) < dist)
					{
						dist = Mathf.Abs(dif.x);
						hitEnemyOb = enemyOb;
					}
				}
			}
			else
			{
				if(dif.x < 0 && Mathf.Abs(dif.x) < dist)
				{
					dist = Mathf.Abs(dif.x);
					hitEnemyOb = enemyOb;
				}
			}
		}
		
		if(hitEnemyOb)
		{
			if(dist <= AttackDist)
			{
				hitEnemyOb.DestroyStart(hitEnemyOb);
			}
		}
	}
	
	/// <summary>
	/// Same search for rockets, but on either side; Rocket ignores Action until it has landed.
	/// </summary>
	private void HitRocket()
	{
		Rocket hitRocketOb = null;
		float dist = 1000;
		
		foreach(Rocket rocketOb in Rocket.listRockets)
		{
			Vector3 dif = transform.position - rocketOb.transform.position;
			
			if(Mathf.Abs(dif.y) > 6) continue;
			
			if(Mathf.Abs(dif.x) < dist)
			{
				dist = Mathf.Abs(dif.x);
				hitRocketOb = rocketOb;
			}
		}
		
		if(hitRocketOb)
		{
			if(dist <= AttackDist)
			{
				hitRocketOb.Action();
			}
		}
	}
	
	
	
	public void Hit()
	{
		HitEnemy();
		HitRocket();
	}
	
	public void HitFinish()
	{
		bHit = false;
		slide = 1;
	}
	
	/// <summary>
	/// During a hit, touching an Enemy-tagged object destroys that enemy instead; any other contact
	/// kills the player.
	/// </summary>
	public void Damage(GameObject ob)
	{
		if(bHit == true && ob.CompareTag("Enemy"))
		{
			Enemy enemy = ob.GetComponent<Enemy>();
			enemy.DestroyStart(enemy);
			return;
		}
		
		bLife = false;
		animator.SetBool("fall", true);
	}
	
	public void FailFinish()
	{
		StartCoroutine(DelayMessageGameOver());
		return;
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the one-second pause finishes before timeScale becomes
	/// 0; GameController.startGame sets it back to 1.
	/// </summary>
	IEnumerator DelayMessageGameOver()
	{
	 	yield return new WaitForSeconds(1f);
        Time.timeScale = 0f; // don't forget to set it back to 1 before you load a new level!
		GameController.SetGameState(GlobalValues.GAME_STATE.GAMEOVER_STATE);
		yield break;
	}
	
	public void ButtonHandlerShot()
	{
		if(currTimerShoot <= 0 && bShoot == false)
		{
			StartShoot();
		}
	}
	public void ButtonHandlerHit()
	{
		if(currTimerHit <= 0 && bHit == false)
		{
			StartHit();
		}
	}
	public void ButtonHandlerSuperHit()
	{
		// The direction is -1 when facing left, else 1; the super hit is spent after one use.
		if(bSuperHit1)
		{
			GameObject go = Instantiate(prefabSuperHit1);
			go.transform.position = transform.position;
			go.transform.GetComponent<SuperHit>().Go(bFaceToLeft?-1:1);
			bSuperHit1 = false;
		}
	}
	
	public void SetSuperHit() {bSuperHit1 = true;}
	public bool GetSuperHit() {return bSuperHit1;}
}
