/*
 * Handles device input and draws a GUI overlay over the camera view. Start sizes the text from the
 * screen. Update refocuses the camera every 180 frames and on each release of the primary button
 * or touch, quits on Escape and toggles the menu on the Menu key. OnGUI draws a logo and a text
 * line and, while the menu is on, a panel with a flash toggle and three buttons laid out by
 * orientation.
 */
using UnityEngine;

public class General : MonoBehaviour {
	public Texture2D botonFlashON;
	public Texture2D botonFlashOFF;
	public Texture2D botonPhoto;
	public Texture2D botonMusic;
	public Texture2D botonShare;
	public Texture2D fondo;
	public Texture2D Logo;
	public GUIStyle texto;
	
	private bool flash = false;
	private bool menu = false;
	
	/// <summary>
	/// These hold the portrait width and height: landscape swaps the screen's sides, so layouts use
	/// one scale in both orientations. They are set only in Start, and in any other starting
	/// orientation both stay 0.
	/// </summary>
	private float ancho;
	private float alto;
	
	
	// Use this for initialization
	void Start () {
		if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
			ancho = Screen.width;
			alto = Screen.height;
		} else if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight) {
			ancho = Screen.height;
			alto = Screen.width;
		}
		
		// An ancho of 720 gives FloorToInt(28.8) = 28.
		texto.fontSize = Mathf.FloorToInt(ancho/25);
	}
	
	// Update is called once per frame
	void Update () {
		
		// At 60 frames per second this refocuses every 3 s.
		if ((Time.frameCount % 180) == 0){
			CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
		}

		if (Input.GetMouseButtonUp (0)) {
			CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
		}

		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.Quit ();
		}

		if (Input.GetKeyUp (KeyCode.Menu)) {
			menu = !menu;
		}
	}
	
	void OnGUI () {
		
		GUI.backgroundColor = Color.clear;
		if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight) {
			
			// In landscape ancho is the screen height, so a square one twelfth of it at y =
			// 11*ancho/12 sits flush with the bottom edge.
			GUI.DrawTexture(new Rect(0, 11f*ancho/12f, ancho/12f, ancho/12f), Logo);
			
			GUI.TextField(new Rect(ancho/10, 15*ancho/16f, ancho/2, ancho/2), "www.estudio.example", texto);
		}
		
		if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
			
			GUI.DrawTexture(new Rect(0, alto-(ancho/12f), ancho/12f, ancho/12f), Logo);
			
			GUI.TextField(new Rect(ancho/10, 25*alto/26f, ancho/2, ancho/2), "www.estudio.example", texto);
		}
		
		// menu starts false and the phone's Menu key toggles it in Update.
		if (menu) {
			
			if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight) {
				
				// The landscape panel starts at 7/8 of the screen width and stacks its buttons
				// down it at quarter steps of ancho.
				GUI.DrawTexture (new Rect(7*alto/8, 0 , ancho, ancho), fondo);	
				
				// flash tracks the torch state this code has set; the button shows ON while lit,
				// and a press flips both.
				if (flash) {
					if (GUI.Button (new Rect(7*alto/8, 0 , ancho/5, ancho/5), botonFlashON)) {
						CameraDevice.Instance.SetFlashTorchMode (false);
						flash = false;
					}
					Debug.Log("OFFFF");
					
				} else if (!flash) {
					if (GUI.Button (new Rect(7*alto/8, 0 , ancho/5, ancho/5), botonFlashOFF)) {
						CameraDevice.Instance.SetFlashTorchMode (true);
						flash = true;
					}
					Debug.Log("FLASSSSSSSSHHHH");
				}
				
				if (GUI.Button (new Rect(7*alto/8, ancho/4 , ancho/5, ancho/5), botonMusic)) {
				}
				
				if (GUI.Button (new Rect(7*alto/8, ancho/2 , ancho/5, ancho/5), botonPhoto)) {
				}
				
				if (GUI.Button (new Rect(7*alto/8, 3*ancho/4 , ancho/5, ancho/5), botonShare)) {
				}
				
				
			} else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
				
				
				GUI.DrawTexture (new Rect(0, 7*alto/8, ancho, ancho), fondo);
				
				
				if (flash) {
					if (GUI.Button (new Rect(0, 7*alto/8 , ancho/5, ancho/5), botonFlashON)) {
						CameraDevice.Instance.SetFlashTorchMode (false);
						flash = false;
					}
					Debug.Log("OFFFF");
					
				} else if (!flash) {
					if (GUI.Button (new Rect(0, 7*alto/8 , ancho/5, ancho/5), botonFlashOFF)) {
						CameraDevice.Instance.SetFlashTorchMode (true);
						flash = true;
					}
					Debug.Log("FLASSSSSSSSHHHH");
				}
				
				if (GUI.Button (new Rect(ancho/4, 7*alto/8 , ancho/5, ancho/5), botonMusic)) {
				}
				
				if (GUI.Button (new Rect(ancho/2, 7*alto/8 , ancho/5, ancho/5), botonPhoto)) {
				}
				
				if (GUI.Button (new Rect(3*ancho/4, 7*alto/8 , ancho/5, ancho/5), botonShare)) {
				}
				
				
				
			}
			
			
		}
		
	}
	
	
}
