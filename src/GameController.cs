/*
 * Runs the session: menu canvases, a timed ten-step wave script, stored score and rank, and music
 * fading. Start finds the two aircraft spawners and the rocket spawner in the scene, configures
 * them, and copies the border object positions into GlobalValues, which Player reads to limit its
 * movement. While the static GameState is PROCESS_STATE, Update hands GameTime to
 * GameProcessStateHandler, which ticks the spawners and moves to the next step at fixed times, and
 * then advances GameTime. Player ends a game by setting GAMEOVER_STATE; Update then shows the
 * game-over canvas once, and checkHighScore, showHighscore and hideHighScore store the result
 * before resetGame clears the field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Static values shared across scripts: horizontal limits for player movement and the ground and
/// roof heights. The two border values start at 100 and are replaced when GameController.Start
/// calls SetValues.
/// </summary>
public class GlobalValues {

	public static float borderFinishRight = 100;
	public static float borderFinishLeft = 100;
	/// <summary>
	/// Rocket treats a y at or below this value as landed.
	/// </summary>
	public static float groundY = -5;
	public static float RoofY = 12;

	/// <summary>
	/// Update switches on these values, and MENU_STATE or any value without a case does nothing per
	/// frame.
	/// </summary>
	public enum GAME_STATE : int
	{
		MENU_STATE = 0,
		PROCESS_STATE = 1,
		PAUSE_STATE = 2,
		GAMEOVER_STATE = 3
	}

	/// <summary>
	/// Player allows a move only when the new x stays strictly between these two values.
	/// </summary>
	public static void SetValues(float BorderFinishRight, float BorderFinishLeft)
	{
		borderFinishRight = BorderFinishRight;
		borderFinishLeft = BorderFinishLeft;
	}
}

public class GameController : MonoBehaviour {

	private SpawnAircrafts SpawnAircraftsLeft;
	private SpawnAircrafts SpawnAircraftsRight;

	private SpawnRocket SpawnRocket1;

	private float aircreaftSpeed1 = 2f;
	private float aircreaftSpeed2 = 2f;
	private float aircreaftSpawnTime1 = 10f;
	private float aircreaftSpawnTime2 = 10f;
	private float aircreaftSpawnStartTime1 = 8f;
	/// <summary>
	/// This field has no initializer, so the right spawner's first delay is 0.
	/// </summary>
	private float aircreaftSpawnStartTime2;
	private float delaySpawnEnemy1 = 2f;
	private float delaySpawnEnemy2 = 2f;

	/// <summary>
	/// Static, so other scripts can change it without a reference; only startGame sets it back to
	/// 0.
	/// </summary>
	public static int score;
	public static int RecordScore;

	public GameObject prefabPlayer;
	/// <summary>
	/// Static reference to the spawned player: startGame creates one only when it is null, and
	/// resetGame destroys it.
	/// </summary>
	public static GameObject player;
	private Player playerSC;

	public Button throwKnifeButton;
	public Button hitButton;
	public Button superHitButton;
	public Button winnerToMenuButton;
	public Button getSuperHitButton;

	public Canvas menuCanvas;
	public Canvas instructionsPCCanvas;
	public Canvas instructionsCanvas;
	public Canvas highscoreCanvas;

	public Canvas gameCanvas;
	public Canvas gameOverCanvas;

	public Text ControlText;
	public Text scoreText;
	public Text endscoreText;
	public Text actualHighscoreText;
	public Text newHighscoreText;
    public Text newHighText;
    public Text rangeText;
    public Text remainTimeText;
    public Text winnerText;
    
    public Image Medal;
    public Image winnerMedal;

	public Button ButtonDismissFromInstr;
	public Button ButtonPlayFromInstr;

	/// <summary>
	/// Shared through GetGameState and SetGameState; Player stops moving whenever it is not
	/// PROCESS_STATE.
	/// </summary>
	private static GlobalValues.GAME_STATE GameState = GlobalValues.GAME_STATE.MENU_STATE;
	/// <summary>
	/// Current step of the wave script, 1 to 10; resetGame returns it to 1.
	/// </summary>
	private int IStateProccesGame = 1;
    
    private AudioSource audioSource;
    private bool audioOn;
    private float audioChangeSpeed = 0.1f;
    /// <summary>
    /// audioGrowupTime is the Lerp factor for both fades; at 0.1 per second the music reaches
    /// volumeMax (0.6) about ten seconds after audioOn is set.
    /// </summary>
    private float audioGrowupTime = 0f;
    private float volumeMax = 0.6f;
    /// <summary>
    /// Holds the last frame time from the fade-in so the fade-out can still advance while
    /// Time.timeScale is 0.
    /// </summary>
    private float lastDeltaTime;
    
    private float GameTime;
    
    const int iAdverShow = 5;
    /// <summary>
    /// Counts game overs across resets; once it reaches iAdverShow (5), checkHighScore starts
    /// ShowAdWhenReady and sets it back to 0.
    /// </summary>
    static int iLose=0;
    
    /// <summary>
    /// Granted by getOneSuperHit, given to a newly created Player in startGame, and cleared when
    /// the super hit is used.
    /// </summary>
    private bool haveSuperHit = false;
    private bool bWinner;
    private bool instructionsHavebeenShowed = false;
    
    /// <summary>
    /// State for the single aircraft gun allowed per wave step: whether one is still due, whether
    /// its time has been rolled, the rolled time, and which spawner gets the next one.
    /// </summary>
    private bool bCreateAircrGunStep = true;
    private bool bRandWasInStep = false;
    private int timeGoAircrGunInStep = 0;
    private bool AGFromLeft = true;

	void Start () 
	{
		Screen.autorotateToPortrait = false;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		throwKnifeButton.gameObject.SetActive(true);
		hitButton.gameObject.SetActive(true);
		ControlText.text = "You can throw knives, but only up.\n Or strike with your hand to the left and to the right.\n Turn your device to move your hero. \n Fight well!";
		menuCanvas.enabled = true;
		instructionsPCCanvas.enabled = false;
		instructionsCanvas.enabled = false;
		highscoreCanvas.enabled = false;
		
		gameCanvas.enabled = false;
		gameOverCanvas.enabled = false;
        
        winnerText.gameObject.SetActive(false);
        winnerToMenuButton.gameObject.SetActive(false);
		
		// GameObject.Find returns null for a name missing from the scene, and each GetComponent
		// here would then throw, so these names must match the scene objects.
		GameObject obSpawnLeft =  GameObject.Find("SpawnAircraftsLeft");
		SpawnAircraftsLeft = obSpawnLeft.GetComponent<SpawnAircrafts>( );

		GameObject obSpawnRight =  GameObject.Find("SpawnAircraftsRight");
		SpawnAircraftsRight = obSpawnRight.GetComponent<SpawnAircrafts>( );
        
		GameObject obSpawnRocket =  GameObject.Find("SpawnRocket");
		SpawnRocket1 = obSpawnRocket.GetComponent<SpawnRocket>( );

		SpawnAircraftsLeft.SetAircraftSpeed(aircreaftSpeed1);
		SpawnAircraftsRight.SetAircraftSpeed(aircreaftSpeed2);
		SpawnAircraftsLeft.SetDelayAircraftTime(aircreaftSpawnTime1);
		SpawnAircraftsRight.SetDelayAircraftTime(aircreaftSpawnTime2);
		SpawnAircraftsLeft.SetCurrDelayAircraftTime(aircreaftSpawnStartTime1);
		SpawnAircraftsRight.SetCurrDelayAircraftTime(aircreaftSpawnStartTime2);
		SpawnAircraftsLeft.SetDelaySpawnEnemy(delaySpawnEnemy1);
		SpawnAircraftsRight.SetDelaySpawnEnemy(delaySpawnEnemy2);
        
        audioSource = transform.GetComponent<AudioSource> ();
        audioSource.volume = 0f;
        
        // The right border is looked up as "bolrderRight". SetValues takes the right x first.
        GameObject obBorderRight = GameObject.Find("bolrderRight");
        GameObject obBorderLeft = GameObject.Find("borderLeft");
		GlobalValues.SetValues(obBorderRight.transform.position.x, obBorderLeft.transform.position.x);
		
        // Seeds the record, rank and winner keys on first run so later reads have values;
        // getRange(0) yields the lowest rank.
        if(!PlayerPrefs.HasKey("RecordScore")) 
        	PlayerPrefs.SetInt("RecordScore", 0);
        if(!PlayerPrefs.HasKey("Range")) 
        	PlayerPrefs.SetString("Range", getRange(0));
        if(!PlayerPrefs.HasKey("Winner")) 
        	PlayerPrefs.SetInt("Winner", 0);
      	
	}

	void Update () 
	{
		switch(GameState)
		{
			case GlobalValues.GAME_STATE.MENU_STATE:
				break;
			case GlobalValues.GAME_STATE.PROCESS_STATE:
				// The handler runs before GameTime grows, so each step sees the time as of the
				// previous frame.
				GameProcessStateHandler(IStateProccesGame);
				GameTime += Time.deltaTime;
				break;
			case GlobalValues.GAME_STATE.GAMEOVER_STATE:
                // This case runs for a single frame only because it switches straight to
                // MENU_STATE, so the canvas swap and the iLose increment happen once per game
                // over.
                if(bWinner)
                    endscoreText.text = "Win";
                else
                    endscoreText.text = string.Empty;
                // Starts the fade-out branch below instead of cutting the music at once.
                audioOn = false;
                audioGrowupTime = 0f;
				gameOverCanvas.enabled = true;
				gameCanvas.enabled = false;
				GameController.SetGameState(GlobalValues.GAME_STATE.MENU_STATE);
				iLose++;
				break;
		}
        
		scoreText.text = "Score:" + score.ToString();
		// Countdown for the 300-second script; for example, GameTime 72.6 truncates to 72 and
		// shows 228. It stops at 0.
		int timeLeft = (300-(int)GameTime);
		if(timeLeft < 0) timeLeft = 0;
		
		remainTimeText.text = "Remain:" + timeLeft;

        if (audioOn) 
        {
            // Fade-in: volume = Lerp(0, 0.6, t). Lerp clamps t at 1, so the volume holds at 0.6
            // once t passes 1, after about ten seconds.
            if (audioSource.volume < 1f) 
            {
                audioSource.volume = Mathf.Lerp(0.0f, volumeMax, audioGrowupTime);
                audioGrowupTime+= audioChangeSpeed * Time.deltaTime;
                lastDeltaTime = Time.deltaTime;
            }
        }
        else 
        {
            // Fade-out from 0.6 as t grows by lastDeltaTime each frame, because Time.deltaTime is
            // 0 after Player sets Time.timeScale to 0. At 60 fps (0.0167 s) it reaches 0 in about
            // 60 frames, and the source is then stopped.
            if (audioSource.volume > 0f) 
            {
                audioSource.volume = volumeMax - Mathf.Lerp(0.0f, volumeMax, audioGrowupTime);
                audioGrowupTime+= lastDeltaTime;
            }
            else
                if (audioSource.isPlaying)
                    audioSource.Stop();
        }
        // Home, Escape or the Menu key quits at once from any state.
        if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
        {
            Application.Quit();
            return;
        }
	}
	
	/// <summary>
	/// Wave script: each step re-applies its spawner settings every frame, ticks the spawners it
	/// uses and calls NextGameStep when GameTime passes its end. Timeline: step 1 runs to 50 s, 2
	/// to 90, 3 (no spawns) to 120, 4 to 150, 5 (no spawns) to 170, 6 to 190, 7 to 210, 8 to 280, 9
	/// (no spawns) to 300, then step 10 declares the win.
	/// </summary>
	private void GameProcessStateHandler(int iState)
	{
		switch(iState)
		{
			case 1:
					SpawnAircraftsLeft.SetDelaySpawnEnemy(6);
					SpawnAircraftsLeft.SetCurrSpawnEnemy(-1);
					
					SpawnAircraftsLeft.UpdateSpawn();
               		SpawnRocket1.UpdateSpawn();
               		// Random.Range with ints excludes the end value, so step 1 may send its
               		// aircraft gun at any whole second from 20 to 49.
               		AircraftGunInRange(GameTime, 20, 50);
               		
					// The argument tells whether the next step may send an aircraft gun. It
					// matters only for steps that call AircraftGunInRange.
					if(GameTime > 50)
						NextGameStep(true);
				break;
			case 2:
					SpawnAircraftsLeft.SetDelaySpawnEnemy(8);
					SpawnAircraftsLeft.SetCurrSpawnEnemy(-1);
					
					SpawnAircraftsRight.SetAircraftSpeed(aircreaftSpeed2);
					SpawnAircraftsRight.SetDelaySpawnEnemy(10);
					
					SpawnAircraftsLeft.UpdateSpawn();
               		SpawnAircraftsRight.UpdateSpawn();
               		AircraftGunInRange(GameTime, 70, 90);
               		
               		SpawnRocket1.UpdateSpawn();
					if(GameTime > 90)
						NextGameStep(false);
				break;
            case 3: // пауза
					// Only waits for the time to pass; no spawner is ticked.
					if(GameTime > 120)
						NextGameStep(true);
                break;
			case 4:
					SpawnAircraftsLeft.SetDelaySpawnEnemy(4);
					SpawnAircraftsLeft.SetCurrSpawnEnemy(-1);
					
					SpawnAircraftsRight.SetAircraftSpeed(aircreaftSpeed2);
					SpawnAircraftsRight.SetDelaySpawnEnemy(8);
					
					SpawnAircraftsLeft.UpdateSpawn();
               		SpawnAircraftsRight.UpdateSpawn();
               		AircraftGunInRange(GameTime, 130, 150);
               		
               		SpawnRocket1.UpdateSpawn();
					if(GameTime > 150)
						NextGameStep(false);
				break;
            case 5: // пауза
					if(GameTime > 170)
						NextGameStep(false);
                break;
			case 6:
					SpawnAircraftsLeft.SetDelaySpawnEnemy(2);
					SpawnAircraftsLeft.SetCurrSpawnEnemy(-1);
					SpawnAircraftsLeft.SetDelayAircraftTime(15);
					
					SpawnAircraftsLeft.UpdateSpawn();
               		SpawnRocket1.UpdateSpawn();
					if(GameTime > 190)
						NextGameStep(true);
				break;
            case 7:
					SpawnAircraftsRight.SetAircraftSpeed(aircreaftSpeed2);
					SpawnAircraftsRight.SetDelaySpawnEnemy(8);
					
					SpawnAircraftsRight.UpdateSpawn();
               		SpawnRocket1.UpdateSpawn();
					if(GameTime > 210)
						NextGameStep(true);
				break;
            case 8:
					SpawnAircraftsLeft.SetDelaySpawnEnemy(4);
					SpawnAircraftsLeft.SetCurrSpawnEnemy(-1);
					
					SpawnAircraftsRight.SetAircraftSpeed(aircreaftSpeed2);
					SpawnAircraftsRight.SetDelaySpawnEnemy(6);
					
					SpawnAircraftsLeft.UpdateSpawn();
               		SpawnAircraftsRight.UpdateSpawn();
               		AircraftGunInRange(GameTime, 230, 280);
               		
               		SpawnRocket1.UpdateSpawn();
					if(GameTime > 280)
						NextGameStep(false);
				break;
            case 9: // пауза
					if(GameTime > 300)
						NextGameStep(false);
                break;
            case 10:
                    // Win: shows the medal and winner UI and freezes time. This case runs again
                    // each frame until ButtonHandlerWinnerToMenu returns to the menu.
                    Medal.gameObject.SetActive(true);
                    bWinner = true;
                    winnerText.gameObject.SetActive(true);
                    Time.timeScale = 0;
                    winnerToMenuButton.gameObject.SetActive(true);
                    break;
		}
	}

	
	/// <summary>
	/// Static accessors let Player and other scripts share one state without needing a
	/// GameController reference.
	/// </summary>
	public static GlobalValues.GAME_STATE GetGameState()
	{
		return GameState;
	}

	public static void SetGameState(GlobalValues.GAME_STATE state)
	{
		GameState = state;
	}
	
	/// <summary>
	/// fromFunc is true when startGame opens the instructions, which keeps its Play button; false
	/// shows only the dismiss button. Either way the flag lets the next startGame begin play.
	/// </summary>
	public void showInstructions(bool fromFunc = false)
	{	
		menuCanvas.enabled = false;
		if(!fromFunc) 
		{
			ButtonDismissFromInstr.gameObject.SetActive(true);
			ButtonPlayFromInstr.gameObject.SetActive(false);
		}
		instructionsCanvas.enabled = true;
		instructionsHavebeenShowed = true;
	}
	
	public void hideInstructions()
	{
		menuCanvas.enabled = true;
		instructionsCanvas.enabled = false;
	}
	
	public void hideHighScore()
	{
		menuCanvas.enabled = true;
		highscoreCanvas.enabled = false;
		// Saves the record and recomputes Range through getRange, which keeps "Winner" once it is
		// stored.
		if(score > PlayerPrefs.GetInt("RecordScore")) {
			PlayerPrefs.SetInt("RecordScore", score);
			PlayerPrefs.SetString("Range", getRange(score));
		}
		resetGame();
		return;
	}

	public void startGame()
	{
		// The first start only opens the instructions with a Play button and returns; play begins
		// on the next call.
		if(instructionsHavebeenShowed == false) 
		{
			ButtonDismissFromInstr.gameObject.SetActive(false);
			ButtonPlayFromInstr.gameObject.SetActive(true);
			showInstructions(true);
			return;
		}
		score = 0;
		menuCanvas.enabled = false;
		highscoreCanvas.enabled = false;
		instructionsCanvas.enabled = false;
		instructionsPCCanvas.enabled = false;
		
		gameCanvas.enabled = true;
		
		GameController.GameState = GlobalValues.GAME_STATE.PROCESS_STATE;
		
		// resetGame destroys the player, so each game started from the menu gets a fresh Player;
		// the super hit is handed over only at creation.
		if(!player)
		{
			player = Instantiate(prefabPlayer);
			player.transform.position = new Vector3(-5.67443f,-9.19f,0);
			playerSC = player.transform.GetComponent<Player>();
			if(haveSuperHit)
			{
				playerSC.SetSuperHit();
				superHitButton.gameObject.SetActive(true);
			}
		}
		
        // Game over and the win step both set Time.timeScale to 0, so it is restored here.
        Time.timeScale = 1;
		audioSource.Play();
        audioOn = true;
	}

	public void showMenu()
	{
		menuCanvas.enabled = true;
		GameController.GameState = GlobalValues.GAME_STATE.MENU_STATE;
		resetGame();
	}
	
	public void showHighscore()
	{
		menuCanvas.enabled = false;
		highscoreCanvas.enabled = true;
		actualHighscoreText.text = "Actual High score: " + PlayerPrefs.GetInt("RecordScore") + " points";
		newHighscoreText.text = "Your Score: " + score + " points";
		
		// Compares against the stored record before it is updated, so newHighText appears only
		// when this score beats it; hideHighScore saves the record afterwards.
		if(score > PlayerPrefs.GetInt("RecordScore"))
		{
			newHighText.enabled = true;
		}
		else
		{
			newHighText.enabled = false;
		}
		
		string range = PlayerPrefs.GetString("Range");
		rangeText.text = "Range: " + range;
		if(range == "Winner")
			winnerMedal.gameObject.SetActive(true);
	}
	
	public void checkHighScore()
	{
		if(iLose>=iAdverShow)
		{
			StartCoroutine(ShowAdWhenReady());
			iLose=0;
		}
		SetGameState(GlobalValues.GAME_STATE.MENU_STATE);
		gameOverCanvas.enabled = false;
		// Writes Range before showHighscore so that screen shows it, and a win overwrites it with
		// "Winner". For example, a score of 34 over a record of 20 stores "Veteran" (34/10 = 3)
		// unless "Winner" is already stored; otherwise the code goes straight back to the menu.
		if(score > PlayerPrefs.GetInt("RecordScore") || bWinner)
		{
			PlayerPrefs.SetString("Range", getRange(score));
			if(bWinner)
			{
				PlayerPrefs.SetString("Range", "Winner");
			}
			showHighscore();
		}
		else
		{
			menuCanvas.enabled = true;
			resetGame();
		}
		return;
	}
	
	/// <summary>
	/// Clears a finished game: wave state, all aircraft, enemies and rockets, objects tagged Bullet
	/// or Bomb, and the player. It leaves score unchanged; startGame zeroes it.
	/// </summary>
	private void resetGame()
	{
		GameTime = 0f;
		IStateProccesGame = 1;
		Aircraft.DestroyAll();
		Enemy.DestroyAll();
		Rocket.DestroyAll();
		
		GameObject[] destroy = GameObject.FindGameObjectsWithTag("Bullet");
		foreach(GameObject ob in destroy)
		{
			Destroy(ob);
		}
		destroy = GameObject.FindGameObjectsWithTag("Bomb");
		foreach(GameObject ob in destroy)
		{
			Destroy(ob);
		}
		
		Destroy(player);
		player = null;
		playerSC = null;
		
		superHitButton.gameObject.SetActive(false);
		// Offers the super-hit button again only when none is held.
		if(haveSuperHit == false)
		{
			getSuperHitButton.gameObject.SetActive(true);
		}
        
        Medal.gameObject.SetActive(false);
	    winnerMedal.gameObject.SetActive(false);
        bWinner = false;

        bCreateAircrGunStep = true;
        bRandWasInStep = false;
	}
	
	/// <summary>
	/// Forwards to the current Player, and does nothing between games while playerSC is null.
	/// </summary>
	public void ButtonHandlerShot()
	{
		if(playerSC)
			playerSC.ButtonHandlerShot();
	}
	public void ButtonHandlerHit()
	{
		if(playerSC)
			playerSC.ButtonHandlerHit();
	}
		
	/// <summary>
	/// Using it spends haveSuperHit, so getOneSuperHit must grant another one.
	/// </summary>
	public void ButtonHandlerSuperHit()
	{
		if(playerSC)
		{
			playerSC.ButtonHandlerSuperHit();
			superHitButton.gameObject.SetActive(false);
			haveSuperHit = false;
		}
	}
	
	/// <summary>
	/// Rank in steps of ten points: 0–9 Solder, 10–19 Sergeant, 20–29 Fighter, 30–39 Veteran, 40–49
	/// Defender, 50 and above Hero; for example, 27/10 = 2 gives Fighter. Once Range holds
	/// "Winner", that is returned for any score.
	/// </summary>
	private String getRange(int score)
	{
		if(PlayerPrefs.GetString("Range")== "Winner") return "Winner";
		int range = score/10;
		String st = string.Empty;
		switch(range)
		{
			case 0: st = "Solder"; break;
			case 1: st = "Sergeant"; break;
			case 2: st = "Fighter"; break;
			case 3: st = "Veteran"; break;
			case 4: st = "Defender"; break;
			case 5: st = "Hero"; break;
			default: st = "Hero"; break;
		}
		return st;
	}
	
	/// <summary>
	/// Grants the super hit for the next game; startGame gives it to the newly created Player.
	/// </summary>
	public void getOneSuperHit()
	{
		StartCoroutine(ShowAdWhenReady());
		haveSuperHit = true;
		getSuperHitButton.gameObject.SetActive(false);
	}
	
	public void ButtonHandlerWinnerToMenu()
	{
        winnerText.gameObject.SetActive(false);
        winnerToMenuButton.gameObject.SetActive(false);
        showMenu();
	}

	/// <summary>
	/// Coroutine that yields one frame and ends.
	/// </summary>
	IEnumerator ShowAdWhenReady()
    {
        yield return null;
    }
    
    /// <summary>
    /// Update handles this state on its next frame and shows the game-over screen.
    /// </summary>
    public void HandlerWinnerGameOver()
    {
		GameController.SetGameState(GlobalValues.GAME_STATE.GAMEOVER_STATE);
    }
    
    public void ButtonHandlerExit()
    {
        Application.Quit();
    }
    
    /// <summary>
    /// Advances the wave step and arms the aircraft gun for it; clearing bRandWasInStep makes the
    /// next AircraftGunInRange roll a fresh time.
    /// </summary>
    private void NextGameStep(bool bCreateAGInNextStep)
	{
		IStateProccesGame++;
		bCreateAircrGunStep = bCreateAGInNextStep;
		bRandWasInStep = false;
	}
	
	/// <summary>
	/// Sends at most one aircraft gun per step: the first call rolls a time, and once GameTime
	/// reaches it the gun is created and the step's flag is cleared. For example, step 2 rolling 81
	/// sends it at 81 s. AGFromLeft alternates the side and is not reset by resetGame, so the
	/// alternation carries across games.
	/// </summary>
	private void AircraftGunInRange(float currGameTime, int start, int end)
	{
		if(bCreateAircrGunStep == false) return;
		if(!bRandWasInStep)
		{
			timeGoAircrGunInStep = UnityEngine.Random.Range(start, end);
			bRandWasInStep = true;
		}
		
		if(currGameTime >= timeGoAircrGunInStep)
		{
			if(AGFromLeft)
				SpawnAircraftsLeft.CreateAircraftGun();
			else
				SpawnAircraftsRight.CreateAircraftGun();
			AGFromLeft = !AGFromLeft;
			
			bCreateAircrGunStep = false;
		}
	}
}
