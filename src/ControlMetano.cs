/*
 * Ties the halos of five named children, Carbono and Hidrogeno1 to Hidrogeno4, to Carbono's
 * renderer. Start switches all five off, and each frame Update switches all five on or off
 * together depending on whether that renderer is enabled.
 */
using UnityEngine;

public class ControlMetano : MonoBehaviour {

	// Use this for initialization
	void Start () {
		(gameObject.transform.FindChild ("Carbono").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		(gameObject.transform.FindChild ("Hidrogeno1").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		(gameObject.transform.FindChild ("Hidrogeno2").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		(gameObject.transform.FindChild ("Hidrogeno3").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		(gameObject.transform.FindChild ("Hidrogeno4").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Only Carbono's renderer is tested: with Carbono shown and a hydrogen child's renderer
		// disabled, that child's halo still turns on. Each child is looked up by exact name every
		// frame, so all five must stay directly under this object.
		if (gameObject.transform.FindChild ("Carbono").renderer.enabled == true) {
			(gameObject.transform.FindChild ("Carbono").gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
			(gameObject.transform.FindChild ("Hidrogeno1").gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
			(gameObject.transform.FindChild ("Hidrogeno2").gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
			(gameObject.transform.FindChild ("Hidrogeno3").gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
			(gameObject.transform.FindChild ("Hidrogeno4").gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
			
		} else if (gameObject.transform.FindChild ("Carbono").renderer.enabled == false) {
			(gameObject.transform.FindChild ("Carbono").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
			(gameObject.transform.FindChild ("Hidrogeno1").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
			(gameObject.transform.FindChild ("Hidrogeno2").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
			(gameObject.transform.FindChild ("Hidrogeno3").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
			(gameObject.transform.FindChild ("Hidrogeno4").gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		}

	}
}
