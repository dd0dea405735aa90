using UnityEngine;

/// <summary>
/// Removes its object 2.6 seconds after it starts.
/// </summary>
public class Destroy2s : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (this.gameObject, 2.6f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
