/*
 * Drives the gameplay scene's HUD and its end-of-round windows. Awake resets the shared Global
 * flags and the static health, so a reloaded scene does not carry over the previous round's state.
 * Start finds the player's GunHanddle and the spawner, reads the stored level, and schedules bomb
 * blasts (levels 2 and 4), a repeating fire sound and a one-shot gun and skybox choice. Each
 * frame, Update toggles pause on Escape and calls checkDeath. OnGUI draws the kill HUD plus
 * whichever window the flags select, checked in the order pause, game over, success.
 */
using UnityEngine;

public class MainGame : MonoBehaviour { 
	GeneratePoints generate;
	public Texture buttonPause;
	public Texture buttonCleared;
	
	public GUISkin skin;
	GunHanddle gunHanddler;
	public RadarSystem redar;
	int selectedLevel;
	public static bool sucess;
	
	public GunHanddle gunHanddle;
	
	public FPSInputController inputControler;
	bool isNextLevel;
	public Texture gameOverBg;
	public Texture MainBg;
	public static bool  checkLevel=false;
	
	public Transform bombexploin;
	public GameObject[] bombGeneratePoint;
	
	int totalGenPoints;
	
	public GameObject other;
	
	/// <summary>
	/// Kill target shown in the HUD as deadCount/numberofenemies; Start sets it only for levels 1
	/// to 4, so on other levels it stays 0.
	/// </summary>
	int numberofenemies;
	
	public Material skb1;
	public Material skb2;
	public Material skb3;
	public Material skb4;

	public GameObject sound;
	public AudioSource source; 



	
	public void StartApptInitialize(){
		StartAppWrapper.loadAd ();
	}
	public void ShowStartApp()
	{
		StartAppWrapper.showAd ();
		StartAppWrapper.loadAd ();
	}
	
	
  void Awake()
	{
		
		// These flags are static and survive scene loads, so they are reset here, before other
		// scripts read them in Start or Update.
		Global.isSucess=false;
		Global.attack=false;
		HealthBar.curHealth=HealthBar.maxHealth;
		Global.selectGuns=false;
		Global.attackOnPlayer=false;
		Global.deadCount=0;
		
	}
	// Use this for initialization
	void Start () { 
		gunHanddler=GameObject.Find("Player").GetComponent<GunHanddle>();
		generate=FindObjectOfType<GeneratePoints>();
		
		selectedLevel=PlayerPrefs.GetInt ("selectedLevel", 1);
		
		if(selectedLevel==2 || selectedLevel==4)
		{
			InvokeRepeating("bombBlast",0f,3f);
		}	
		InvokeRepeating("playFireSound",0f,1f);
		
		// changeGun cancels itself after its first run, so this acts as a one-time call right
		// after Start.
		InvokeRepeating("changeGun",0f,1f);
		
		if(selectedLevel== 1)
		{
		numberofenemies=20;
		}
		else if(selectedLevel==2)
		{
		numberofenemies=10;	
		}
		else if(selectedLevel==3)
		{
		numberofenemies=18;	
		}
		else if(selectedLevel==4)
		{
		numberofenemies=20;	
		}
		
		StartApptInitialize ();
	}
	

	
	
	
	//GUI DISPLAY
	void OnGUI()
	{
		//killed
		GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.2f,Screen.width*0.15f,Screen.height*0.08f),string.Empty,skin.customStyles[13]);
		GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.08f),string.Empty,skin.customStyles[14]);
		
		//score
		GUI.Label(new Rect(Screen.width*0.1f,Screen.height*0.22f,Screen.width*0.05f,Screen.height*0.02f),string.Empty+Global.deadCount+"/"+numberofenemies,skin.customStyles[12]);
		// The score is ten points per kill: 7 kills on level 1 show as "7/20" and a score of 70.
		GUI.Label(new Rect(Screen.width*0.12f,Screen.height*0.3f,100,20),string.Empty+((Global.deadCount)*10),skin.customStyles[12]);
		
		if(Global.isPause)
		{
			//Pause Window
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),MainBg);
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.15f,Screen.width*0.5f,Screen.height*0.7f),buttonPause);

			// This runs on every OnGUI pass while paused, which keeps the guns hidden until resume
			// calls showGuns.
			gunHanddler.HideAllGuns();
			if(GUI.Button(new Rect(Screen.width*0.23f,Screen.height*0.4f,Screen.width*0.19f,Screen.height*0.19f),string.Empty,skin.customStyles[5]))
			{
				Global.isPause=!Global.isPause;
				gunHanddler.showGuns();
			}
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[1]))
			{
				print ("Restart...");
				if(Application.platform!=RuntimePlatform.WindowsEditor)
				{
				} 
				Global.isPause=false;
				Global.isSucess=false;
				

				
				// Restart loads build index 2; the main menu button loads index 0 and then
				// requests an ad.
				Application.LoadLevel(2);
				
			}
			if(GUI.Button(new Rect(Screen.width*0.58f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[2]))
			{
				print ("Main Menu...");
				Global.isPause=false;
				Global.isSucess=false;
				Global.attack=false;

				
				Application.LoadLevel(0);
				ShowStartApp();
				
			}
			
			
		}
		else if(Global.attack)
		{
			
			print("game over !!!!!!");
			// Game over begins when HealthBar sets Global.attack after the bar empties; the radar
			// stays off for as long as this window shows.
			redar.enabled=false;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),MainBg);
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.15f,Screen.width*0.5f,Screen.height*0.7f),gameOverBg);
			//killed
			GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.2f,Screen.width*0.15f,Screen.height*0.08f),string.Empty,skin.customStyles[13]);
			GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.08f),string.Empty,skin.customStyles[14]);
			
			//score
			GUI.Label(new Rect(Screen.width*0.1f,Screen.height*0.22f,Screen.width*0.05f,Screen.height*0.02f),string.Empty+Global.deadCount+"/"+(numberofenemies),skin.customStyles[12]);
			GUI.Label(new Rect(Screen.width*0.12f,Screen.height*0.3f,100,20),string.Empty+((Global.deadCount)*10),skin.customStyles[12]);
			if(GUI.Button(new Rect(Screen.width*0.23f,Screen.height*0.4f,Screen.width*0.19f,Screen.height*0.19f),string.Empty,skin.customStyles[5]))
			{
				// Clearing attack resumes play, but the drained health bar is not refilled.
				Global.attack=false;
				redar.enabled=true;
				gunHanddler.showGuns();
				
			}
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[1]))
			{
				print ("Restart...");
				print ("Restart...");
				Global.attack=false;
				
				

				// Load starts the handheld activity indicator, so a spinner shows while the scene
				// loads.
				Load ();
				
				Application.LoadLevel(2);
				
			}
			
			if(GUI.Button(new Rect(Screen.width*0.58f,Screen.height*0.4f,Screen.width*0.22f,Screen.height*0.2f),string.Empty,skin.customStyles[2]))
			{
				print ("Main Menu...");
				Global.isPause=false;
				Global.isSucess=false;
				Global.attack=false;
				
				Application.LoadLevel(0);
				
				
				ShowStartApp();

			}

			
		}
		else if(Global.isSucess)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),MainBg);
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.15f,Screen.width*0.5f,Screen.height*0.7f),buttonCleared);

			
			//killed
			GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.2f,Screen.width*0.15f,Screen.height*0.08f),string.Empty,skin.customStyles[13]);
			GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.08f),string.Empty,skin.customStyles[14]);
			
			//score
			GUI.Label(new Rect(Screen.width*0.1f,Screen.height*0.22f,Screen.width*0.05f,Screen.height*0.02f),string.Empty+Global.deadCount+"/"+(numberofenemies),skin.customStyles[12]);
			GUI.Label(new Rect(Screen.width*0.12f,Screen.height*0.3f,100,20),string.Empty+((Global.deadCount)*10),skin.customStyles[12]);
			
			// The buttons also answer keys: A replays and N advances.
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[1])||Input.GetKeyDown(KeyCode.A))
			{
				Global.isPause=false;
				Global.isSucess=false;	
				
				Application.LoadLevel(2);
				
				
			}
			if(GUI.Button(new Rect(Screen.width*0.23f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[0])||Input.GetKeyDown(KeyCode.N))
			{
				isNextLevel=true;
				Global.isSucess=false;
				
				// The next level is stored as selectedLevel+1, and unlockLevel only rises: with
				// unlockLevel 5, finishing level 2 stores selectedLevel 3 and leaves unlockLevel
				// at 5.
				PlayerPrefs.SetInt("selectedLevel",selectedLevel+1);
				PlayerPrefs.Save();
				PlayerPrefs.SetInt("unlockLevel",Mathf.Max(PlayerPrefs.GetInt("unlockLevel",1),selectedLevel+1));
				PlayerPrefs.Save();

				Application.LoadLevel(3);
				
			}
			if(GUI.Button(new Rect(Screen.width*0.58f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[2]))
			{
				print ("Main Menu...");
				
				Application.LoadLevel(0);
				
				
			}
			// This runs on every OnGUI pass while the success window is up, so each pass shows an
			// ad and loads another.
			ShowStartApp ();

			
			
		}
		
	}
	//check enemies infomation regarding if all enemies died or not
	void checkDeath()
	{
		GameObject[] enemies= GameObject.FindGameObjectsWithTag ("stag");
		// isNextLevel is set by "next level", so the success flag is not raised again after leaving
		// that window. While the spawner still runs, more enemies are to come.
		if (enemies.Length == 0 && !generate.IsInvoking("WalkOnAtATime")) {
			if(!isNextLevel)
				Global.isSucess = true;
			else
				return;
		} 
	}
	// Update is called once per frame 
	//user pause
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Pausing also clears selectGuns; resuming shows the guns again and re-enables
			// FPSInputController input.
			if(!Global.isPause )
			{
				Global.isPause=true;
				Global.selectGuns=false;
			}
			
			
			else if (Global.isPause){
				
				Global.isPause=false;
				gunHanddler.showGuns();
				inputControler.enabled=true;
				
			}
		}
		
		
		// This runs every frame, even while paused.
		checkDeath ();
	}
	
	void bombBlast()
	{
		// Same guard as HealthBar's drain: nothing happens until Global.attackOnPlayer is set, or
		// while any pause or end state is active.
		if (Global.isSucess||Global.isPause||Global.attack||Global.selectGuns||!Global.attackOnPlayer) {
			return;	
		}
		
		// Random.Range(0,4) yields 0 to 3, so bombGeneratePoint needs at least four entries; the
		// AudioSource on "other" plays the blast.
		Instantiate(bombexploin,bombGeneratePoint[UnityEngine.Random.Range(0,4)].transform.position,Quaternion.identity);
		other.GetComponent<AudioSource>().Play();
	}
	void playFireSound()
	{
		if (Global.isSucess||Global.isPause||Global.attack||Global.selectGuns||!Global.attackOnPlayer) {
			return;	
		}
		source.Play ();
	}
	void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	void changeGun()
	{
		// Gun slot and skybox per level: level 1 gets gun 1 and skb1, level 2 gets gun 0 and skb2,
		// level 3 gets gun 2 and skb3, and level 4 gets gun 2 and skb4. Higher levels keep the
		// current gun and skybox, though GeneratePoints may already have set one.
		if(selectedLevel==1)
		{
			gunHanddler.SwitchGun(1);
			RenderSettings.skybox=skb1;
		}
		else if(selectedLevel==2)
		{
			gunHanddler.SwitchGun(0);
			RenderSettings.skybox=skb2;
		}
		else if(selectedLevel==3)
		{
			gunHanddler.SwitchGun(2);
			RenderSettings.skybox=skb3;
		}
		else if(selectedLevel==4)
		{
			gunHanddler.SwitchGun(2);
			RenderSettings.skybox=skb4;
		}
		CancelInvoke("changeGun");
	}
	
	
}
