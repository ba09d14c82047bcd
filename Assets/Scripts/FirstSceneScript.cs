/*
 * Runs the title menu: on start it shows an ad and then preloads another, draws a full-screen
 * background, and offers play and more-games buttons. Pressing Escape sets isExit, which swaps
 * those buttons for a quit/cancel dialog until cancel clears the flag again.
 */
using UnityEngine;

public class FirstSceneScript : MonoBehaviour {

	public GUISkin skin;
	public Texture backgroung;
	public Texture playButton;
	public Texture moreButton;
	public Texture btnExit;
	bool isExit;


	public void StartApptInitialize(){
		StartAppWrapper.loadAd ();
	}
	public void ShowStartApp()
	{
		StartAppWrapper.showAd ();
		// Loading again right after showing keeps an ad ready for the next show call.
		StartAppWrapper.loadAd ();
	}
	// Use this for initialization
	void Start () {
		
		StartApptInitialize ();
		ShowStartApp ();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			isExit=true;
		}
	}

	void OnGUI()
	{
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), backgroung);
		if (!isExit) {
			// Rects scale with the screen: on 1920x1080 this button sits at x 1152, y 205.2 and is
			// 576 by 324 pixels. The skin must have custom styles at indices 0, 1, 3 and 4.
			if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.19f, Screen.width * 0.3f, Screen.height * 0.3f), string.Empty, skin.customStyles [0])) {
					Application.LoadLevel (1);
			}
		if(GUI.Button(new Rect(Screen.width*0.6f,Screen.height*0.45f,Screen.width*0.3f,Screen.height*0.3f),string.Empty,skin.customStyles[1]))
			{
				print ("More Games...");
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio"); 
			}
	}
	if (isExit) {
		
		GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.6f), btnExit);
		if (GUI.Button (new Rect (Screen.width * 0.32f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), string.Empty, skin.customStyles [3])) {
			
			Application.Quit();
		}
		if (GUI.Button (new Rect (Screen.width * 0.5f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), string.Empty, skin.customStyles [4])) {
			isExit = false;
		}
	}
			
	}
}
