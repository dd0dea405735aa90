using UnityEngine;

/// <summary>
/// Makes this object's halo follow whether its renderer is drawn.
/// </summary>
public class ControlO2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		(gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (this.gameObject.transform.renderer.enabled == true) {
			(gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
		} else if (this.gameObject.transform.renderer.enabled == false) {
			(gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
		}
	}
}
