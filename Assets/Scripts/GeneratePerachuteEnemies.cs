/*
 * Activates pre-placed enemy objects once the player comes under attack, on levels 2 and 3 only.
 * Start schedules a poll every 4 seconds; the first poll that sees Global.attackOnPlayer turns on
 * four enemies (level 2) or twelve (level 3), cancels its own repeat and sets Global.perachute.
 */
using UnityEngine;

public class GeneratePerachuteEnemies : MonoBehaviour {

	int totalGenPoints;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	public GameObject enemy9;
	public GameObject enemy10;
	public GameObject enemy11;
	public GameObject enemy12;
	int selectedLevel;
	
	void Awake()
	{
		selectedLevel = PlayerPrefs.GetInt ("selectedLevel", 1);
		totalGenPoints = 0;
		
	}
	// Use this for initialization
	void Start () {
		// If any of these flags is already set when the scene starts, no polling is scheduled for
		// this scene.
		if (Global.isSucess||Global.isPause||Global.attack) {
			print("paused !!!!");
			return;
		}
		if(selectedLevel==2)
		{
			InvokeRepeating("generatePerachuteEnemiees",0f,4f);
		}
		else if(selectedLevel==3)
		{
			InvokeRepeating("generatePerachuteEnemieesLevelthree",0f,4f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void generatePerachuteEnemiees()
	{
		// Polls run at 0, 4, 8 seconds and so on; if the attack starts at 9 seconds, the enemies
		// appear at the 12-second poll.
		if(Global.attackOnPlayer)
		{
		enemy1.SetActive(true);
		enemy2.SetActive(true);
		enemy3.SetActive(true);
		enemy4.SetActive(true);
			CancelInvoke("generatePerachuteEnemiees");
		Global.perachute=true;
		}
	}
	void generatePerachuteEnemieesLevelthree()
	{
		if(Global.attackOnPlayer)
		{
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			enemy5.SetActive(true);
			enemy6.SetActive(true);
			enemy7.SetActive(true);
			enemy8.SetActive(true);
			enemy9.SetActive(true);
			enemy10.SetActive(true);
			enemy11.SetActive(true);
			enemy12.SetActive(true);
			CancelInvoke("generatePerachuteEnemieesLevelthree");
			Global.perachute=true;
		}
	}
}
