/*
 * Prints a log line when this object collides with a collider tagged Terrain.
 */
using UnityEngine;

public class DamageScript : MonoBehaviour {


	public void OnCollisionEnter(Collision col)
	{
		if (col.collider.gameObject.tag == "Terrain")
		{
			print("Terrain Hit");
		}
	}
}
