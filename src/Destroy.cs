using UnityEngine;

/// <summary>
/// Removes its object 10 seconds after it starts.
/// </summary>
public class Destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (this.gameObject, 10f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
