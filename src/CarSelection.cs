using UnityEngine;

public class CarSelection : MonoBehaviour {
	/// <summary>
	/// Each truck's button passes its number, 1 to 6, which GamePlayButtons reads.
	/// </summary>
	public void SelectCar(int vehicle)
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.Vehicle = vehicle;
		Application.LoadLevel("LevelsScene");
	}
}
