/*
 * Runs the in-race buttons. On start it resets time and volume, activates the car that matches
 * GameManager.Instance.Vehicle and points the RCCCarCamera on RCCMainCamera at it. Pause waits
 * half a second so the button sound can play, then freezes time, mutes audio and shows the pause
 * panel; Resume undoes all three. The other buttons load scenes, and MainMenuBtn also starts a
 * coroutine that waits for a Unity Ads ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class GamePlayButtons : MonoBehaviour {
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	public GameObject Car6;


	Transform Player;
	public GameObject PausePanel;

	int counter;
	// Use this for initialization
	void Start ()
	{
		// Time.timeScale and AudioListener.volume keep their values across scene loads, and the
		// pause and fail screens set both to 0, so they are set back to 1 here.
		AudioListener.volume = 1;
		Time.timeScale = 1;

		if(GameManager.Instance.Vehicle == 1)
		{
			Car1.SetActive(true);
			GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = Car1.transform;
		}
		if(GameManager.Instance.Vehicle == 2)
		{
			Car2.SetActive(true);
			GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = Car2.transform;
		}
		if(GameManager.Instance.Vehicle == 3)
		{
			Car3.SetActive(true);
			GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = Car3.transform;
		}
		if(GameManager.Instance.Vehicle == 4)
		{
			Car4.SetActive(true);
			GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = Car4.transform;
		}
		if(GameManager.Instance.Vehicle == 5)
		{
			Car5.SetActive(true);
			GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = Car5.transform;
		}
		if(GameManager.Instance.Vehicle == 6)
		{
			Car6.SetActive(true);
			GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = Car6.transform;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	}

	public void PauseBtn() {
		StartCoroutine(waitpause());
	}

	public void ResumeBtn() {
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		PausePanel.SetActive(false);
	}

	public void NextBtn() {
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("LevelsScene");
	}

	public void ReplayBtn()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel("LevelsScene");
	}
	
	public void MainMenuBtn()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
		StartCoroutine(ShowAd());
	}

	IEnumerator waitpause() {
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();
		// WaitForSeconds counts scaled time, so this wait has to finish before timeScale is set to
		// 0; in the reverse order it would never end.
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 0;
		AudioListener.volume = 0;
		PausePanel.SetActive (true);
	}

	IEnumerator ShowAd()
	{
		// Checks once per frame until an ad is ready, then shows it.
		while (!Advertisement.IsReady())
			yield return null;
		Advertisement.Show();
	}
}
