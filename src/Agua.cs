/*
 * Joins two hydrogen atoms to an oxygen atom when their three tracked targets come close, and
 * splits them when the targets part. Until the first join, Update caches the three target
 * transforms and the atoms' rest poses. After that it compares target distances every frame: both
 * within 460 units joins, and either beyond 580 splits, so small jitter between the two limits
 * keeps the current state. Joining tweens the hydrogens beside the oxygen, reparents them under
 * TargetOxigeno and starts DesactivarEletrones. Splitting stops that coroutine, returns the atoms
 * to their own targets and restores every hidden part. While joined, camera distance chooses
 * between the atom models and the Water object.
 */
using UnityEngine;
using System.Collections;

public class Agua : MonoBehaviour {

	Transform hidro;
	Transform hidro2;
	Transform oxi;
	
	/// <summary>
	/// Local position of each hydrogen atom under its own target, re-read every frame until the
	/// first join, so a split tweens the atom back to its pre-join spot.
	/// </summary>
	Vector3 temp;
	Vector3 temp2;
	
	Quaternion rotaH;
	Quaternion rotaH2;
	Quaternion rotaOx;
	bool juntos;
	
	/// <summary>
	/// True until the first join; while true, Update re-finds the targets and re-caches the rest
	/// poses every frame.
	/// </summary>
	bool inicio = true;
	float distancia = 1000;
	float distancia2 = 1000;
	
	// Use this for initialization
	void Start () 
	{	
		GameObject.Find("TargetOxigeno").transform.FindChild("MarcoAgua").gameObject.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(inicio)
		{
		
			hidro = GameObject.Find("TargetHidrogeno").transform;
			temp = hidro.FindChild("Hidrogeno").localPosition;
			rotaH = hidro.FindChild("Hidrogeno").localRotation;
			
			hidro2 = GameObject.Find("TargetHidrogeno2").transform;
			temp2 = hidro2.FindChild("Hidrogeno2").localPosition;
			rotaH2 = hidro2.FindChild("Hidrogeno2").localRotation;
			
			oxi =  GameObject.Find("TargetOxigeno").transform;
			rotaOx = oxi.FindChild("Oxigeno").localRotation;
		}
		
		distancia = Vector3.Distance(hidro.position, oxi.position);
		distancia2 = Vector3.Distance(hidro2.position, oxi.position);
		
		if(distancia <= 460 && distancia2 <= 460 && !juntos)
		{
			// Hydrogens sit 58 units left and right of the oxygen atom and 45 below it, in world
			// space; for example, oxygen at (0,0,0) gives (58,-45,0) and (-58,-45,0).
			Vector3 posicionH = new Vector3(oxi.FindChild("Oxigeno").position.x+58, oxi.FindChild("Oxigeno").position.y-45, oxi.FindChild("Oxigeno").position.z);
			Vector3 posicionH2 = new Vector3(oxi.FindChild("Oxigeno").position.x-58, oxi.FindChild("Oxigeno").position.y-45, oxi.FindChild("Oxigeno").position.z);
			
			
			iTween.MoveTo(hidro.FindChild("Hidrogeno").gameObject, posicionH, 2);
			iTween.MoveTo(hidro2.FindChild("Hidrogeno2").gameObject, posicionH2, 2);
			hidro.FindChild("Hidrogeno").audio.Play () ;
			
			// Started by name so that the string form of StopCoroutine can cancel it on a split.
			StartCoroutine("DesactivarEletrones");
			
			hidro.FindChild("Hidrogeno").parent = oxi;
			oxi.FindChild("Hidrogeno").FindChild("H").gameObject.SetActive(false);
			
			hidro2.FindChild("Hidrogeno2").parent = oxi;
			oxi.FindChild("Hidrogeno2").FindChild("H").gameObject.SetActive(false);
			
			oxi.FindChild("O").gameObject.SetActive(false);	
			oxi.FindChild("H2O").gameObject.SetActive(true);
			oxi.FindChild("MarcoAgua").gameObject.SetActive(true);
			
	
			inicio = false;
			juntos = true;
		}
		else if(distancia > 580 || distancia2 > 580)
		{
			if(juntos)
			{
				// The atoms must be moved back to their own targets first, because the rest of the
				// restore finds them through hidro and hidro2.
				oxi.FindChild("Hidrogeno").parent = hidro;
				oxi.FindChild("Hidrogeno2").parent = hidro2;
				StopCoroutine("DesactivarEletrones");
				
				
				hidro.FindChild("Hidrogeno").gameObject.SetActive(true);
				hidro.FindChild("Hidrogeno").FindChild("H").gameObject.SetActive(true);
				hidro.FindChild("Hidrogeno").FindChild("Electron1").gameObject.SetActive(true);
				(hidro.FindChild("Hidrogeno").FindChild("Electron1").gameObject.GetComponent("Halo") as Behaviour).enabled = true;
				
				hidro2.FindChild("Hidrogeno2").gameObject.SetActive(true);
				hidro2.FindChild("Hidrogeno2").FindChild("H").gameObject.SetActive(true);
				hidro2.FindChild("Hidrogeno2").FindChild("Electron1").gameObject.SetActive(true);
				(hidro2.FindChild("Hidrogeno2").FindChild("Electron1").gameObject.GetComponent("Halo") as Behaviour).enabled = true;
				
				oxi.FindChild("Oxigeno").gameObject.SetActive(true);
				foreach(Transform child in oxi.FindChild("Oxigeno"))
				{
					child.gameObject.SetActive(true);
					(child.gameObject.GetComponent("Halo") as Behaviour).enabled = true;
				}
					
				oxi.FindChild("H2O").gameObject.SetActive(false);
				oxi.FindChild("Water").gameObject.SetActive(false);
				oxi.FindChild("O").gameObject.SetActive(true);	
				oxi.FindChild("MarcoAgua").gameObject.SetActive(false);
			
				oxi.FindChild("Onda").gameObject.SetActive(false);	
				
				// The tween runs in local space toward the cached rest position, while rotations
				// snap back at once.
				iTween.MoveTo(hidro.FindChild("Hidrogeno").gameObject, iTween.Hash("isLocal",true,"position",temp,"time", 2f));
				hidro.FindChild("Hidrogeno").localRotation = rotaH;
				
				iTween.MoveTo(hidro2.FindChild("Hidrogeno2").gameObject, iTween.Hash("isLocal",true,"position",temp2,"time", 2f));
				hidro2.FindChild("Hidrogeno2").localRotation = rotaH2;
				
				oxi.FindChild("Oxigeno").localRotation = rotaOx;
				hidro.FindChild("Hidrogeno").audio.Play () ;
				
				inicio = false;
				juntos = false;
			}
				
			
		}
		
	
		if(juntos)
		{
			// Within 800 units the atom models and the H2O label give way to the Water object;
			// this runs every frame while joined, including the frame of the join.
			Vector3 difCam = Camera.main.transform.position - oxi.position;
			float distanciaCamara = difCam.magnitude;
			
			if(distanciaCamara <= 800)
			{
				oxi.FindChild("H2O").gameObject.SetActive(false);
				oxi.FindChild("Oxigeno").gameObject.SetActive(false);
				oxi.FindChild("Hidrogeno").gameObject.SetActive(false);
				oxi.FindChild("Hidrogeno2").gameObject.SetActive(false);
				oxi.FindChild("Water").gameObject.SetActive(true);
			}
			else if(distanciaCamara > 800)
			{
				oxi.FindChild("Water").gameObject.SetActive(false);
				oxi.FindChild("H2O").gameObject.SetActive(true);
				oxi.FindChild("Oxigeno").gameObject.SetActive(true);
				oxi.FindChild("Hidrogeno").gameObject.SetActive(true);
				oxi.FindChild("Hidrogeno2").gameObject.SetActive(true);
			}
		
		}
	}
	
	/// <summary>
	/// StartCoroutine runs this body only up to the yield, so Desactivar executes about 1.1 s
	/// later, while the 2 s approach tween is still running.
	/// </summary>
	IEnumerator DesactivarEletrones()
    {
        
        yield return new WaitForSeconds(1.1f);
        Desactivar();
    }
	
	/// <summary>
	/// The atoms are found through oxi, so this must run after the hydrogens are reparented and
	/// before a split; the coroutine delay ensures the first, and the split stopping the coroutine
	/// the second.
	/// </summary>
	void Desactivar()
	{
		(oxi.FindChild("Hidrogeno").FindChild("Electron1").gameObject.GetComponent("Halo") as Behaviour).enabled = false;
		oxi.FindChild("Hidrogeno").FindChild("Electron1").gameObject.SetActive(false);
		(oxi.FindChild("Hidrogeno2").FindChild("Electron1").gameObject.GetComponent("Halo") as Behaviour).enabled = false;
		oxi.FindChild("Hidrogeno2").FindChild("Electron1").gameObject.SetActive(false);
		
		foreach(Transform child in oxi.FindChild("Oxigeno"))
		{
			(child.gameObject.GetComponent("Halo") as Behaviour).enabled = false;
			child.gameObject.SetActive(false);
		}
		
		oxi.audio.Play();
		// Onda stays active until a split turns it off.
		oxi.FindChild("Onda").gameObject.SetActive(true);
	}
}
