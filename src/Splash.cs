using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine (wait ());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator wait()
	{
		// Shows the splash for 3 s of scaled time, then opens the main menu.
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("MainMenu");
	}
	
}
