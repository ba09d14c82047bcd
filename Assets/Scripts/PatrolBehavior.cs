using UnityEngine;

/// <summary>
/// Walks a spawned enemy through its patrol points; the last point stands at the player, so
/// reaching it begins the attack on the player.
/// </summary>
public class PatrolBehavior : MonoBehaviour {

	public Transform[] patrolPoints;
	public AnimationClip[] patrolWalkAnimationList;
	public float patrolWalkSpeed = 1.0f;
	int currentPoint;

	// Use this for initialization
	void Start () {
		GetComponent<Animation>().Play(patrolWalkAnimationList[UnityEngine.Random.Range(0,patrolWalkAnimationList.Length)].name);
	}
	
	// Update is called once per frame
	void Update () {
		if (Global.isPause||Global.attack||Global.isSucess||Global.selectGuns||currentPoint>=patrolPoints.Length) {
			return;	
		}
		Vector3 target=patrolPoints[currentPoint].position;
		transform.position=Vector3.MoveTowards(transform.position,target,patrolWalkSpeed*Time.deltaTime);
		if(Vector3.Distance(transform.position,target)==0f)
		{
			currentPoint++;
			if(currentPoint==patrolPoints.Length)
			{
				Global.attackOnPlayer=true;
			}
		}
	}
}
