using UnityEngine;

[System.Serializable]
public class SimpleTurn : MonoBehaviour
{

	// Update is called once per frame
	public void Update ()
	{
		// Scaling by deltaTime keeps 20 degrees per second at any frame rate.
		transform.Rotate(Vector3.up * 20f * Time.deltaTime, Space.World);
	}
}
