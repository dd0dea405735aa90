/*
 * Keeps the halo on this object and on its Electron1 child in step with the object's renderer.
 * Start turns both off, then Update checks the renderer each frame, enabling both halos while it
 * is enabled and disabling them otherwise.
 */
using UnityEngine;

public class ControlH1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		(gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		(gameObject.transform.FindChild ("Electron1").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (this.gameObject.transform.renderer.enabled == true) {
			(gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
			(gameObject.transform.FindChild ("Electron1").gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
		} else if (this.gameObject.transform.renderer.enabled == false) {
			(gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
			(gameObject.transform.FindChild ("Electron1").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		}
	}
}
