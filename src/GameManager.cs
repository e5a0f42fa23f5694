/*
 * Holds shared game settings and flags in one lazily created object that any script reaches
 * through Instance, with no scene object needed. GamePlayButtons reads Vehicle from it to choose
 * which car to activate. Values live in memory for the running app only, since nothing here writes
 * them to PlayerPrefs.
 */
using UnityEngine;

public class GameManager {
	private static GameManager instance = null;
	
	/// <summary>
	/// Selected car number; GamePlayButtons.Start activates Car1 to Car6 for values 1 to 6 and no
	/// car for any other value.
	/// </summary>
	public int Vehicle;
	public bool race;
	public bool SoundOnIdle;
	public bool Gamewin;
	public bool isSeatBeltOn;
	public bool isEngineOn;
	public int currentCamera;
	public Camera camera;
	public float steerAngle;
	public int timerTime;
	public int mainMenuAdsCounter;
	public int finalSceneAdsCounter;
	public int numBoxes;	
	public int SelSceneAdsCounter;
	public int MainSceneAdsCounter;
	public int Level = 1;
	public int LevelUnlock = 1;
	public bool isNextLevelLoaded;
	public bool IsFirstTime;
	public bool IsFirstTimeADMob;
	public bool isTheifCaught;
	public bool isReqProduct;
	public string collisionObj = "random";
	public int currentLevel = 1;
	public int selectedTrack = 1;
	public int selectedMode = 2;
	public int selectedCar = 1;

	public int chartboostCounter;
	public bool isChartBoostEnable;
	public int score;
	GameObject gameSound;
	public GameObject SpeedText;
	public bool donate;
	public int addCounter;
	public bool restoreButtonClicked;
	public bool pauseStatus;
	public bool isbreakenable = true;
	public string Addstatus;
	public bool gameoverStatus;
	public bool startTimer;
	public bool helpEnable = true;
	public bool countingStatus;
	public bool DialogEnable;

	// Here's the private constructor that prevents the class from being instantiated externally.
	GameManager () {}

	/// <summary>
	/// Creates the instance on the first read and returns that same object on every later read.
	/// </summary>
	public static GameManager Instance {
		get {
			if(instance == null) {
				instance = new GameManager();
			}
			return instance;
		}
	}

	public void remove_ads ()
	{
	}
}
