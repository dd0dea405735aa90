/*
 * Matches the halo on this object and on each direct child to the object's own renderer: all off
 * in Start, then all on or all off together each frame in Update.
 */
using UnityEngine;

public class ControlOxigeno : MonoBehaviour {

	// Use this for initialization
	void Start () {
		(gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		// Only direct children are visited; deeper descendants keep their halo state.
		foreach (Transform child in gameObject.transform) {
			(child.gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (this.gameObject.transform.renderer.enabled == true) {
			(gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
			foreach (Transform child in gameObject.transform) {
				(child.gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
			
			}
		} else if (this.gameObject.transform.renderer.enabled == false) {
			(gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
			foreach (Transform child in gameObject.transform) {
				(child.gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
			
			}
		}
		
	}
}
