/*
 * Shows the level-complete panel or one of five fail panels, and each freezes the game with
 * timeScale 0 and mutes audio. Completion waits two seconds first, adds 100 to the saved Cash and
 * records the highest reached scene index under the opl key.
 */
using UnityEngine;
using System.Collections;

public class GameStates : MonoBehaviour {

	public GameObject LevelCompPanel;
	public GameObject LevelFailWaterTag;
	public GameObject LevelFailRoadCone;
	public GameObject LevelFailTrafficCars;
	public GameObject LevelFialCrashed;
	public GameObject LevelFialHurdles;
	int counter1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LevelComplete()
	{
		StartCoroutine(Waittocomplete());
	}

	public void LevelFailWater()
	{
		Time.timeScale = 0;
		LevelFailWaterTag.SetActive(true);
		AudioListener.volume = 0;
	}

	public void LevelFailCone()
	{
		Time.timeScale = 0;
		LevelFailRoadCone.SetActive(true);
		AudioListener.volume = 0;
	}

	public void LevelFailTraffic()
	{
		Time.timeScale = 0;
		LevelFailTrafficCars.SetActive(true);
		AudioListener.volume = 0;
	}

	public void LevelFailCrash()
	{
		Time.timeScale = 0;
		LevelFialCrashed.SetActive(true);
		AudioListener.volume = 0;
	}
	
	public void LevelFailHurdle()
	{
		Time.timeScale = 0;
		LevelFialHurdles.SetActive(true);
		AudioListener.volume = 0;
	}


	IEnumerator Waittocomplete()
	{
		yield return new WaitForSeconds(2f);
		Time.timeScale = 0;
		LevelCompPanel.SetActive(true);
		AudioListener.volume = 0;
		PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);

		// counter1 allows one opl update per component lifetime, while Cash is added on every
		// call. Scenes other than Level20 raise opl to the current build index. For example,
		// finishing scene 5 with opl at 3 sets it to 5, and LevelsSceneScript then unlocks buttons
		// up to index 5.
		if(counter1 == 0)
		{
			if(Application.loadedLevelName != "Level20"){
				if(PlayerPrefs.GetInt("opl") < Application.loadedLevel)
				{	
					PlayerPrefs.SetInt("opl", Application.loadedLevel);
				}
			}
			counter1 = 1;
		}


	}
}
