/*
 * On every physics step it casts a ray up to 10 units along the object's local up axis. If the ray
 * hits a Terrain collider, it calls the crash fail screen through the GameStates component on
 * RCCCanvas.
 */
using UnityEngine;

public class RayCastForward : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {

	}

    // Update is called once per frame
    void Update () 
    {
	}

    void FixedUpdate()
    {
        RaycastHit raycastHit;        

        Vector3 up = transform.TransformDirection(Vector3.up);

        // Draws only a one-unit line showing the direction, not the full 10-unit cast.
        Debug.DrawRay(transform.position, up, Color.green);
        if (Physics.Raycast(transform.position, up, out raycastHit, 10))
        {
            if (raycastHit.collider.tag == "Terrain")
            {
				print("Roadan");
				
				GameObject.Find("RCCCanvas").GetComponent<GameStates>().LevelFailCrash();


            }

        }

    }  
}
