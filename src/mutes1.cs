/*
 * Mirrors the iSound preference. Each Update shows materials[0] and plays this object's audio at
 * volume 0.1 when it is 1, otherwise it shows materials[1] and pauses; a click sets it to 1 from 0
 * and to 0 from anything else.
 */
using UnityEngine;

[System.Serializable]
public class mutes1 : MonoBehaviour
{
	[System.NonSerialized]
	static public Transform myTF;

	public Material[] materials;
	public float changeInterval;
	public bool tt;
	
	public mutes1() {
		changeInterval = 0.33f;
	}
	
	void Start ()
	{
		tt = true;
	}
	
	void Update ()
	{
		if (materials.Length == 0)
			return;
		if (PlayerPrefs.GetInt("iSound") == 1) {
			renderer.sharedMaterial = materials[0];
		}
		else {
			renderer.sharedMaterial = materials[1];
		}
		audio.volume = 0.1f;
		if (PlayerPrefs.GetInt("iSound") == 1) {
			if (!audio.isPlaying) audio.Play();
		}
		else audio.Pause();
	}

	void OnMouseDown() {
		if (PlayerPrefs.GetInt("iSound") == 0) PlayerPrefs.SetInt("iSound", 1);
		else PlayerPrefs.SetInt("iSound", 0);
	}
}
