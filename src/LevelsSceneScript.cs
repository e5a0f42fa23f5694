/*
 * Runs the level-select screen. On start it restores time and volume, shows one interstitial ad
 * picked by a rotating static counter, and unlocks buttons up to the saved opl index. Each LevelN
 * button plays the click sound, loads build scene N and shows the Loading object. Back returns to
 * CarSelection, and Escape goes to MainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class LevelsSceneScript : MonoBehaviour {
	/// <summary>
	/// Static, so it keeps its value across scene loads for the whole run and steps through 0, 1
	/// and 2 on each visit to this screen.
	/// </summary>
	public static int Counter = 0;
	public GameObject[] levels;
	public GameObject Loading;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		AudioListener.volume = 1;



		// Count 0 shows a Unity Ads ad if one is ready and an AdMob interstitial otherwise. Count
		// 1 shows AdMob. Count 2 shows Chartboost and wraps back to 0, so the fourth visit behaves
		// like the first.
		if(Counter == 0)
		{
			// When an ad is already ready, ShowAd finds it ready on its first step and shows it at
			// once.
			if(Advertisement.IsReady())
				StartCoroutine(ShowAd());
			else
			{
				GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
			}
			Counter = Counter +1;
		
		}
		else if(Counter == 1)
		{
		
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
			
			Counter = Counter +1;
	
		}
		
		else if(Counter == 2)
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.locationFromName("LevelsScene"));
		
			Counter = 0;
		}


	// opl is the highest build index reached, and 0 if it was never saved, so levels[0] through
	// levels[opl] open. For example, opl 5 enables six buttons, Level1 to Level6. The levels array
	// needs at least opl+1 entries.
	for(int i=0, last=PlayerPrefs.GetInt("opl"); i<=last; i++)
		{
			levels[i].GetComponent<Button>().interactable = true;
			// Each level button needs children named Text and Lock; unlocking shows the label and
			// hides the lock image.
			levels[i].transform.FindChild("Text").GetComponent<Text>().enabled = true;
			levels[i].transform.FindChild("Lock").GetComponent<Image>().enabled = false;
		}
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}
	
	/// <summary>
	/// Build index 1 is the first level scene, so button LevelN matches levels[N-1] in the unlock
	/// loop.
	/// </summary>
	public void Level1()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();

		Application.LoadLevel(1);
		// LoadLevel switches scenes at the end of the frame, so Loading is still shown on this
		// screen until the new scene replaces it.
		Loading.SetActive(true);
	}


	public void Level2()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(2);
		Loading.SetActive(true);
	}

	public void Level3()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		
		
		Application.LoadLevel(3);
		Loading.SetActive(true);
	}
	
	
	public void Level4()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		
		
		Application.LoadLevel(4);
		Loading.SetActive(true);
	}
	
	
	public void Level5()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		
		
		Application.LoadLevel(5);
		Loading.SetActive(true);
	}

	public void Level6()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(6);
		Loading.SetActive(true);
	}

	public void Level7()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(7);
		Loading.SetActive(true);
	}
	
	public void Level8()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(8);
		Loading.SetActive(true);
	}
	
	public void Level9()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(9);
		Loading.SetActive(true);
	}
	
	public void Level10()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(10);
		Loading.SetActive(true);
	}

	public void Level11()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(11);
		Loading.SetActive(true);
	}
	
	public void Level12()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(12);
		Loading.SetActive(true);
	}

	public void Level13()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(13);
		Loading.SetActive(true);
	}
	
	public void Level14()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(14);
		Loading.SetActive(true);
	}

	public void Level15()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();


		Application.LoadLevel(15);
		Loading.SetActive(true);
	}

	public void Level16()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel(16);
		Loading.SetActive(true);
	}

	public void Level17()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel(17);
		Loading.SetActive(true);
	}

	public void Level18()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel(18);
		Loading.SetActive(true);
	}

	public void Level19()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel(19);
		Loading.SetActive(true);
	}

	public void Level20()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel(20);
		Loading.SetActive(true);
	}



	public void Back()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		
		Application.LoadLevel("CarSelection");
		Loading.SetActive(true);
		StartCoroutine(ShowAd());
	}

	
	IEnumerator ShowAd()
	{
		while (!Advertisement.IsReady())
			yield return null;
		Advertisement.Show();
	}

	
}
