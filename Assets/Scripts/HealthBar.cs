using UnityEngine;

/// <summary>
/// Draws the player's health bar and drains it each frame while enemies attack; ends the game when
/// it empties or declares success when the spawner has stopped and no "stag" objects remain.
/// </summary>
public class HealthBar : MonoBehaviour {

	public Texture2D bgImage;        //health bar background
	public Texture2D fgImage;        //health bar forefround
	public GUISkin sking;            //gui skin
	public float healthBarLength;    //health bar length regarding users total health

	public static int maxHealth = 100;  // user maximum health
	public static float curHealth = maxHealth;   //user current health

	bool isDead;
	public Texture gameOver;          // gameOver window

	public GameObject EnergyLowsound;   // instance of GameObject to play sound of health bar.

	int selectedLevel;
	GeneratePoints generate;
	// Use this for initialization
	void Start () 
	{
		generate=FindObjectOfType<GeneratePoints>();

		// Bar length doubles as health: 220 units, drained per frame, below 0 means dead.
		healthBarLength=220;	

		InvokeRepeating("playEnergySound",0f,1f);
	}

	// Update is called once per frame
	void Update () 
	{
       
		if(Global.isPause||Global.attack||Global.isSucess||Global.selectGuns||!Global.attackOnPlayer)
		       return;
	           // Called every unpaused frame, so drain depends on frame rate: at 60 fps level 1
	           // loses 6 units a second and empties in about 37 s.
	           AddjustCurrentHealth(2);

	}
	//----------------------------------------------------------------------
	                         //GUI
	// display Ui
	
	void  OnGUI()
	{
		//DYNAMIC HEALTHBAR

		if (Global.isPause||Global.attack||Global.isSucess) {
			return;
		}
		// The group is 200 px wide, so bar lengths past 200 are clipped and the first 20 units of
		// drain are not visible.
		GUI.BeginGroup(new Rect(0,0,200,Screen.height*0.3f));
		GUI.Box(new Rect (0, 0, 1000, 32), string.Empty,sking.customStyles[0]); //SHOWING HEALTH BAR BACKGROUND
		GUI.Box(new Rect (0, 0,healthBarLength , 32),string.Empty,sking.customStyles[1]); //SHOWING HEALTH BAR FOREGROUND
		GUI.EndGroup();

	}
	//low energy sound, every second while under attack
	void playEnergySound()
	{
		if (Global.isSucess||Global.isPause||Global.attack||Global.selectGuns||!Global.attackOnPlayer) {
			return;	
		}
		EnergyLowsound.GetComponent<AudioSource>().Play();
	}
	//adjust bar size regarding current health value and maximum health value
	public void AddjustCurrentHealth(int adj)
	{
		GameObject[] enemies= GameObject.FindGameObjectsWithTag ("stag");
		if (Global.attackOnPlayer) {
			// Read each call so the drain rate follows the current saved level: 0.1 for levels 1
			// and 2, 0.2 for level 3, 0.3 otherwise.
			selectedLevel=PlayerPrefs.GetInt ("selectedLevel", 1);
			if(selectedLevel==1)
			{
				healthBarLength-=0.1f;
			}
			else if(selectedLevel==2)
			{
				healthBarLength-=0.1f;
			}
			else if(selectedLevel==3)
			{
			healthBarLength-=0.2f;
			}
			else
			{
			healthBarLength-=0.3f;
			}				
		}
		// Death needs at least one "stag" alive; with none left the player cannot lose.
		if(healthBarLength<0 && enemies.Length>0)
		{
			curHealth=0;
			print ("health bar Zero ");
			
			isDead=true;
			// Global.attack is the game-over flag read by the other scripts to stop spawning and
			// show the game-over window.
			Global.attack=true;
			Global.ads=true;
		}
		else if(healthBarLength>0 && enemies.Length<=0 && !generate.IsInvoking("WalkOnAtATime"))
		{
			Global.isSucess=true;
			print ("Sucess ");
			
		}
		if (curHealth > maxHealth) {
			curHealth = maxHealth;
		}
		if (maxHealth < 1) {
			maxHealth = 1;
		}
	}
}
