/*
 * Spawns patrolling enemies on a timer and decides by count when a level's spawning ends. Awake
 * reads the stored level, resets Global.enemyCounter, sets the skybox for some levels and
 * schedules WalkOnAtATime. Update keeps totalGenPoints, the number of usable spawn points, in step
 * with the level. Each spawn clones generateObject at a random point among the first
 * totalGenPoints and hands its PatrolBehavior a random route; once the level's quota is reached
 * the timer is cancelled. HealthBar and MainGame poll IsInvoking("WalkOnAtATime") to tell whether
 * more enemies are still coming.
 */
using UnityEngine;
using System;

public class GeneratePoints : MonoBehaviour {

	/// <summary>
	/// Wraps one route so that an array of routes can be edited in the Inspector; each element is
	/// one patrol path.
	/// </summary>
	[Serializable]
	public class PatrolPoints
	{
		public Transform[] points;
	}
	public PatrolPoints[] patrolPoints;
	public GameObject generateObject;
	public GameObject secondGenerateObject;
	public Transform[] generatingPoints;
	public AnimationClip[] walkAnimationList;
	public AnimationClip[] runAnimationList;
	public float walkSpeed = 1.0f;
	public float runSpeed = 2.0f;
	/// <summary>
	/// Seconds between spawns; every level uses this same interval.
	/// </summary>
	float enemyGenerateTime = 7f;
	int selectedLevel;
	
	public Material skb1;
	public Material skb2;
	public Material skb3;
	public Material skb4;
	public Material skb5;

	int totalGenPoints;
	// Use this for initialization
	void Awake () {

		selectedLevel = PlayerPrefs.GetInt ("selectedLevel", 1);
		Global.enemyCounter=0;
		// Levels 4, 6, 7, 8 and 10 keep the scene's skybox, and level 9 also turns on
		// secondGenerateObject. A level outside 1 to 10 schedules nothing, so no enemies spawn.
		if(selectedLevel==1)
		{
			// First call runs at once (delay 0), then every enemyGenerateTime seconds, e.g. 7 s
			// between spawns.
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
			RenderSettings.skybox=skb1;
		}
		else if(selectedLevel==2)
		{
			print("level2");
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
			RenderSettings.skybox=skb2;
		}
		else if(selectedLevel==3)
		{
			print("level3");
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
			RenderSettings.skybox=skb3;
		}
		else if(selectedLevel==4)
		{
			
			print ("level4");
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
		}
		else if(selectedLevel==5)
		{
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
			RenderSettings.skybox=skb4;
		}
		else if(selectedLevel==6)
		{
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
		}
		else if(selectedLevel==7)
		{
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
		}
		else if(selectedLevel==8)
		{
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
		}
		else if(selectedLevel==9)
		{
			print("9");
			secondGenerateObject.SetActive(true);
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
		}
		else if(selectedLevel==10)
		{
			InvokeRepeating("WalkOnAtATime",0f,enemyGenerateTime);
		}
	}
	void Start()
	{
		
	}
	// Update is called once per frame
	void Update () {
		// Spawn point counts per level are 3 for level 3, 4 for levels 5 and 7, 5 for level 9, and
		// 2 otherwise; generatingPoints must hold at least that many entries.
		if(selectedLevel==3)
		{
			totalGenPoints=3;
		}
		else if(selectedLevel==5)
		{
			totalGenPoints=4;
		}
		else if(selectedLevel==7)
		{
			totalGenPoints=4;
		}
		else if(selectedLevel==9)
		{
			totalGenPoints=5;
		}
		else
		{
			totalGenPoints=2;
		}
		
	}
	void WalkOnAtATime ()
	{
		// A skipped call does not count toward the quota, so pauses push the end of spawning
		// later.
		if (Global.isPause||Global.attack||Global.isSucess||Global.selectGuns) {
			return;	
		}
		Global.enemyCounter++;
		// The int overload of Random.Range excludes its upper bound: with totalGenPoints 2, index
		// 0 or 1 is chosen.
		GameObject spawnEnemy = Instantiate(generateObject,generatingPoints[UnityEngine.Random.Range(0,totalGenPoints)].transform.position,Quaternion.identity) as GameObject;
		
		PatrolBehavior patrol = spawnEnemy.GetComponent<PatrolBehavior>();
		patrol.patrolPoints = patrolPoints[UnityEngine.Random.Range(0,patrolPoints.Length)].points;
		patrol.patrolWalkAnimationList = walkAnimationList;
		patrol.patrolWalkSpeed = walkSpeed;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("stag");
		// Quotas for levels 1 to 10 are 6, 8, 10, 12, 12, 12, 14, 16, 18 and 20. On level 1 the
		// first spawn is at 0 seconds and the sixth at 35 seconds, after which the timer is
		// cancelled. The win is raised here only if no "stag" object exists at that moment;
		// otherwise MainGame.checkDeath raises it once they are gone.
		if(selectedLevel==1)
		{
			if(Global.enemyCounter>=6)
			{
				CancelInvoke("WalkOnAtATime");
				print("cleared level");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==2)
		{
			if(Global.enemyCounter>=8)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==3)
		{
			if(Global.enemyCounter>=10)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==4)
		{
			if(Global.enemyCounter>=12)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==5)
		{
			if(Global.enemyCounter>=12)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==6)
		{
			if(Global.enemyCounter>=12)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==7)
		{
			if(Global.enemyCounter>=14)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==8)
		{
			if(Global.enemyCounter>=16)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==9)
		{
			if(Global.enemyCounter>=18)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		else if(selectedLevel==10)
		{
			if(Global.enemyCounter>=20)
			{
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length==0)
				{
					Global.isSucess=true;
					print ("won");
				}
			}
		}
		
	}
	/// <summary>
	/// Spawns like WalkOnAtATime, but picks among all generating points and uses a coin flip from
	/// Random.Range(0,2) to give the enemy either the run animations and runSpeed or the walk ones
	/// and walkSpeed. It does not touch enemyCounter.
	/// </summary>
	void WalkAndRun ()
	{
		//spawn point
		GameObject spawnEnemy = Instantiate(generateObject,generatingPoints[UnityEngine.Random.Range(0,generatingPoints.Length)].transform.position,Quaternion.identity) as GameObject;
		
		//patrol points
		
		PatrolBehavior patrol = spawnEnemy.GetComponent<PatrolBehavior>();
		patrol.patrolPoints = patrolPoints[UnityEngine.Random.Range(0,patrolPoints.Length)].points;
		//choosing walk or run animations
		if(UnityEngine.Random.Range(0,2) == 1 )
		{
			patrol.patrolWalkAnimationList = runAnimationList;
			patrol.patrolWalkSpeed = runSpeed;
		}
		else
		{
			patrol.patrolWalkAnimationList = walkAnimationList;
			patrol.patrolWalkSpeed = walkSpeed;
		}
		
		//changing time of generation
		
		GameObject[] enemies= GameObject.FindGameObjectsWithTag ("stag");
		// With nine or more "stag" objects present, the timer is rescheduled to wait 13 seconds
		// and then repeat every 15 seconds, which slows further spawns.
		if (enemies.Length>=9) {
			CancelInvoke("WalkAndRun");
			InvokeRepeating("WalkAndRun",13f,15f);
		}
		
		
	}
}
