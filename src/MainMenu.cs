/*
 * Drives the main menu, and each button plays the ButtonSound clip first. Play loads CarSelection,
 * two buttons open store pages, and Exit or the Escape key quits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Resets time and volume to 1, because a game scene may leave both at 0 when it returns
		// here.
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	public void PlayBtn()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();

		Application.LoadLevel("CarSelection");
	}
	
	public void RateUs()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.offroad.truck.rally.driving");
	}

	public void MoreFun()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	
	
	public void Exit()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.Quit();
	}
}
