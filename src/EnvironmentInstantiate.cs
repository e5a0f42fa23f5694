using UnityEngine;

public class EnvironmentInstantiate : MonoBehaviour {
	public GameObject Environment;
	
	/// <summary>
	/// Spawned in Awake, so the environment exists before any Start in the scene runs.
	/// </summary>
	void Awake () {
		Instantiate (Environment,transform.position, transform.rotation);
	}
	
	void Start()
	{
	}
	// Update is called once per frame
	void Update () {

	
	}
}
