using UnityEngine;

/// <summary>
/// The player's guns: shows the level's gun alone, hides them all behind the pause window and
/// shows the same gun again on resume.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public GameObject[] guns;
	int currentGun;

	public void SwitchGun(int gun)
	{
		currentGun=gun;
		showGuns();
	}
	public void HideAllGuns()
	{
		foreach(GameObject g in guns)
			g.SetActive(false);
	}
	public void showGuns()
	{
		HideAllGuns();
		guns[currentGun].SetActive(true);
	}
}
