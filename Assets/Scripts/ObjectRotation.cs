/*
 * Spins a target about one local axis at rotateAmount degrees per second; the target is its own
 * GameObject when none is assigned. Scaling by Time.deltaTime keeps the speed independent of frame
 * rate: at 60 fps and 10 degrees per second, each frame turns about 0.17 degrees.
 */
using UnityEngine;

public class ObjectRotation : MonoBehaviour {
	
	
	public GameObject objectToRotate;
	public float rotateAmount = 10f;
	public enum RotationDirection{
		X,Y,Z
	}
	
	public RotationDirection rotationDirection = RotationDirection.Y;
	// Use this for initialization
	void Start () {
		
		if(objectToRotate == null)
		{
			objectToRotate = this.gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		switch(rotationDirection)
		{
		case RotationDirection.X :
			objectToRotate.transform.Rotate(rotateAmount * Time.deltaTime,0,0);	
			break;
			
		case RotationDirection.Y :
			objectToRotate.transform.Rotate(0,rotateAmount * Time.deltaTime,0);	
			break;
			
		case RotationDirection.Z :
			objectToRotate.transform.Rotate(0,0,rotateAmount * Time.deltaTime);	
			break;
		}
	}
}
