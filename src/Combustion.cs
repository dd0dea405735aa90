/*
 * Animates a methane combustion between two tracked targets found by name. Update measures their
 * distance each frame. Within 460 units it gathers the models under the methane target and starts
 * two timers. Once the products are shown and the targets are over 580 units apart, it restores
 * the starting layout. After 3 s QuemarCH4 hides the reactants, spawns fire and starts Gases,
 * which releases eight rising product pairs. After 13 s Postcombustion fades in the product models
 * and sets terminado.
 */
using System.Collections;
using UnityEngine;

public class Combustion : MonoBehaviour {
	private Transform o2;
	private Transform ch4;
	/// <summary>
	/// These local poses are read every frame while inicio is true, so they are last taken in the
	/// frame of the first merge; the reset branch tweens back to them.
	/// </summary>
	private Vector3 tempO2;
	private Vector3 tempMet;
	private Vector3 tempCH4;
	private Quaternion rotaO2;
	private Quaternion rotaMet;
	private Quaternion rotaCH4;
	/// <summary>
	/// juntos stays true from a merge until the next reset; terminado turns true only in
	/// Postcombustion, so the reset waits for the products to be shown.
	/// </summary>
	private bool juntos = false;
	private bool terminado = false;
	public GameObject Fire;
	public GameObject posCo2;
	public GameObject posH2o;
	private GameObject moveCo2;
	private GameObject moveH2o;
	public Object fuegoPrefab;
	public Object dioxPrefab;
	public Object aguaPrefab;
	
	public GameObject inicioCO2;
	public GameObject inicioH20;
	
	private bool inicio = true;
	private float distancia = 1000f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// o2 and ch4 are assigned only here, so both targets must exist and be active on the first
		// frame for the distance line below to work.
		if (inicio) {
			o2 = GameObject.Find ("TargetO2").transform;
			ch4 = GameObject.Find ("TargetMetano").transform;
			
			tempO2 = o2.FindChild ("O2").localPosition;
			rotaO2 = o2.FindChild ("O2").localRotation;
			
			tempMet = ch4.FindChild ("Metano").localPosition;
			rotaMet = ch4.FindChild ("Metano").localRotation;
			tempCH4 = ch4.FindChild ("CH4").localPosition;
			rotaCH4 = ch4.FindChild ("CH4").localRotation;
		}
		
		// The gap between 460 and 580 stops a pair near one threshold from toggling: at a distance
		// of 500 neither branch runs.
		distancia = Vector3.Distance (o2.position, ch4.position);
		if (distancia <= 460f && !juntos) {
			// These are offsets from Metano's current local spot in ch4's space: with Metano at
			// (0,0,0), O2 heads to (-0.12,-0.47,-0.13) and Metano to (0.2,0,0).
			Vector3 posO2 = new Vector3 (ch4.FindChild ("Metano").localPosition.x - 0.12f, ch4.FindChild ("Metano").localPosition.y - 0.47f, ch4.FindChild ("Metano").localPosition.z - 0.13f);
			Vector3 posMet = new Vector3 (ch4.FindChild ("Metano").localPosition.x + 0.2f, ch4.FindChild ("Metano").localPosition.y, ch4.FindChild ("Metano").localPosition.z);
			Vector3 posCH4 = new Vector3 (ch4.FindChild ("CH4").localPosition.x + 0.2f, ch4.FindChild ("CH4").localPosition.y, ch4.FindChild ("CH4").localPosition.z);
			
			// O2 goes under ch4 before the lookups below, which search ch4's children, and so that
			// its isLocal target shares Metano's space.
			o2.FindChild ("O2").parent = ch4;
			ch4.FindChild ("H2O").gameObject.SetActive (false);
			ch4.FindChild ("CO2").gameObject.SetActive (false);
			iTween.MoveTo (ch4.FindChild ("O2").gameObject, iTween.Hash ("isLocal", true, "position", posO2, "time", 2f));
			iTween.MoveTo (ch4.FindChild ("Metano").gameObject, iTween.Hash ("isLocal", true, "position", posMet, "time", 2f));
			iTween.MoveTo (ch4.FindChild ("CH4").gameObject, iTween.Hash ("isLocal", true, "position", posCH4, "time", 2f));
			ch4.FindChild ("O2").audio.Play ();
			// Both timers start in this frame: the burn comes at 3 s, gases spawn each second from
			// 4 to 11 s, and the products show at 13 s.
			StartCoroutine ("MoverO2");
			ch4.FindChild ("Chispas").gameObject.SetActive (true);
			
			StartCoroutine ("MostrarCO2yH2O");
			inicio = false;
			juntos = true;
			
		} else if (distancia > 580f && juntos && terminado) {
			
			// Reparenting first lets the o2 lookups below find the model, which QuemarCH4 had
			// deactivated.
			ch4.FindChild ("O2").parent = o2;
			o2.FindChild ("O2").gameObject.SetActive (true);
			
			(o2.FindChild ("O2").FindChild ("Oxigeno1").GetComponent ("Halo") as Behaviour).enabled = true;
			(o2.FindChild ("O2").FindChild ("Oxigeno2").GetComponent ("Halo") as Behaviour).enabled = true;
			
			ch4.FindChild ("H2O").gameObject.SetActive (false);
			ch4.FindChild ("CO2").gameObject.SetActive (false);
			
			ch4.FindChild ("CH4").gameObject.SetActive (true);
			ch4.FindChild ("Metano").gameObject.SetActive (true);
			
			foreach (Transform child in ch4.FindChild("Metano")) {
				child.gameObject.SetActive (true);
				(child.gameObject.GetComponent ("Halo") as Behaviour).enabled = true;
				
			}
			
			iTween.MoveTo (o2.FindChild ("O2").gameObject, iTween.Hash ("isLocal", true, "position", tempO2, "time", 2f));
			iTween.MoveTo (ch4.FindChild ("Metano").gameObject, iTween.Hash ("isLocal", true, "position", tempMet, "time", 2f));
			iTween.MoveTo (ch4.FindChild ("CH4").gameObject, iTween.Hash ("isLocal", true, "position", tempCH4, "time", 2f));
			
			o2.FindChild ("O2").localRotation = rotaO2;
			ch4.FindChild ("Metano").localRotation = rotaMet;
			ch4.FindChild ("CH4").localRotation = rotaCH4;
			o2.FindChild ("O2").audio.Play ();
			
			// Clearing the flags rearms the merge branch; inicio stays false, so the pose saved at
			// the first merge is reused.
			inicio = false;
			terminado = false;
			juntos = false;
			
		}
	}
	
	IEnumerator MoverO2() {
		yield return new WaitForSeconds (3);
		QuemarCH4 ();
	}
	
	IEnumerator MostrarCO2yH2O() {
		yield return new WaitForSeconds (13);
		Postcombustion ();
	}
	
	/// <summary>
	/// Runs at ignition: hides the reactants and their halos, spawns fire at Fire's position and
	/// starts the gas stream.
	/// </summary>
	void QuemarCH4() {
		ch4.FindChild ("Chispas").gameObject.SetActive (false);
		ch4.FindChild ("O2").gameObject.SetActive (false);
		(ch4.FindChild ("O2").FindChild ("Oxigeno1").GetComponent ("Halo") as Behaviour).enabled = false;
		(ch4.FindChild ("O2").FindChild ("Oxigeno2").GetComponent ("Halo") as Behaviour).enabled = false;
		
		ch4.FindChild ("Metano").gameObject.SetActive (false);
		ch4.FindChild ("CH4").gameObject.SetActive (false);
		
		foreach (Transform child in ch4.FindChild("Metano")) {
			child.gameObject.SetActive (false);
			(child.gameObject.GetComponent ("Halo") as Behaviour).enabled = false;
			
		}
		
		Instantiate (fuegoPrefab, Fire.transform.position, Quaternion.identity);
		Fire.audio.Play ();
		StartCoroutine ("Gases");
	}
	
	/// <summary>
	/// Fades the product atoms to full alpha over 2 s; setting terminado is what enables the reset
	/// branch in Update.
	/// </summary>
	void Postcombustion() {
		ch4.FindChild ("H2O").gameObject.SetActive (true);
		iTween.FadeTo (ch4.FindChild ("H2O").FindChild ("Hidrogeno1").gameObject, 1f, 2f);
		iTween.FadeTo (ch4.FindChild ("H2O").FindChild ("Hidrogeno2").gameObject, 1f, 2f);
		iTween.FadeTo (ch4.FindChild ("H2O").FindChild ("Oxigeno").gameObject, 1f, 2f);
		
		ch4.FindChild ("CO2").gameObject.SetActive (true);
		iTween.FadeTo (ch4.FindChild ("CO2").FindChild ("Carbono").gameObject, 1f, 2f);
		iTween.FadeTo (ch4.FindChild ("CO2").FindChild ("Oxigeno1").gameObject, 1f, 2f);
		iTween.FadeTo (ch4.FindChild ("CO2").FindChild ("Oxigeno2").gameObject, 1f, 2f);
		
		terminado = true;
		
		
		
		
	}
	
	
	
	IEnumerator Gases() {
		yield return new WaitForSeconds (1);
		Debug.Log ("Esperando 1 segundos");
		InstanciarGases ();
		yield return new WaitForSeconds (1);
		Debug.Log ("Esperando 1 segundos");
		InstanciarGases();
		yield return new WaitForSeconds (1);
		Debug.Log ("Esperando 1 segundos");
		InstanciarGases ();
		yield return new WaitForSeconds (1);
		Debug.Log ("Esperando 1 segundos");
		InstanciarGases ();
		yield return new WaitForSeconds (1);
		Debug.Log ("Esperando 1 segundos");
		InstanciarGases ();
		yield return new WaitForSeconds (1);
		Debug.Log ("Esperando 1 segundos");
		InstanciarGases ();
		yield return new WaitForSeconds (1);
		Debug.Log ("Esperando 1 segundos");
		InstanciarGases ();
		yield return new WaitForSeconds (1);
		Debug.Log ("Esperando 1 segundos");
		InstanciarGases ();

	}
	
	void InstanciarGases(){
		inicioCO2 = Instantiate(dioxPrefab, posCo2.transform.position, Quaternion.identity) as GameObject;
		inicioH20 = Instantiate(aguaPrefab, posH2o.transform.position, Quaternion.identity) as GameObject;
		
		inicioCO2.transform.parent = posCo2.transform.parent;
		inicioH20.transform.parent = posH2o.transform.parent;
		
		// End points are world positions taken at spawn time: a marker at (10, 0, 5) sends CO2 to
		// (-50, 500, 5) over 5 s.
		Vector3 posFinCO2 = new Vector3(posCo2.transform.position.x - 60f, posCo2.transform.position.y + 500f, posCo2.transform.position.z);
		Vector3 posFinH20 = new Vector3(posH2o.transform.position.x + 60f, posH2o.transform.position.y + 500f, posH2o.transform.position.z);
		
		iTween.MoveTo(inicioCO2, posFinCO2, 5f);
		iTween.MoveTo(inicioH20, posFinH20, 5f);
	}
}
