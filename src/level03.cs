/*
 * Title screen that draws mode and quit buttons whose textures follow the current label language,
 * plus a button that cycles that language. Awake settles the stored language to 0, 1 or 2 before
 * the first draw. The single and multi coroutines write starting seat modes to PlayerPrefs, then
 * load the next scene after a two-second wait.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class level03 : MonoBehaviour
{
	public Transform myTF;

	// for Texture
	public Texture logo;
	public Texture bg1;
	public Texture btnSingle;
	public Texture btnMulti;
	public Texture btnQuit;
	public Texture btnSingleC;
	public Texture btnMultiC;
	public Texture btnQuitC;
	public Texture btnSingleE;
	public Texture btnMultiE;
	public Texture btnQuitE;
	public Texture btnS;
	public Texture btnM;
	public Texture btnQ;
	public Texture btnTSE;
	public Texture btnTrad;
	public Texture btnSimp;
	public Texture btnEng;
	public GUIStyle styBtn;
	public AudioClip audio4Click;
	public AudioClip audio4Go;
	public float originalWidth;
	public float originalHeight;
	public int intTSE;
	Vector3 scale;

	public level03() {
		originalWidth = 480;
		originalHeight = 800;
		intTSE = 99;
	}
	
	void Awake() {
		// Any stored value other than 1 or 2, including an unset key, is reset to 0 and saved.
		// This keeps intTSE within 0 to 2 afterwards, so OnGUI finds a texture set.
		if (PlayerPrefs.GetInt("iTSE") == 1) intTSE = 1;
		else if (PlayerPrefs.GetInt("iTSE") == 2) intTSE = 2;
		else {
			PlayerPrefs.SetInt("iTSE", 0);
			intTSE = 0;
		}
	}
	
	void Start ()
	{
		myTF = gameObject.transform;
	}
	
	void Update ()
	{
	}

	void OnGUI()
	{
		float widthFactor;
		float heightFactor;
		float factor;
		widthFactor = Screen.width / originalWidth;
		heightFactor = Screen.height / originalHeight;
		factor = heightFactor;
		if (widthFactor < heightFactor)
			factor = widthFactor;
		scale.x = factor;
		scale.y = factor;
		scale.z = 1;
		// Offset the GUI matrix
		Matrix4x4 svMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

		GUI.DrawTexture (new Rect(0,0,480,800), bg1);
		GUI.Label (new Rect(90,600,300,40), "繁 / 简 / ENG", styBtn);
		if (intTSE == 0) {
			btnS = btnSingle;
			btnM = btnMulti;
			btnQ = btnQuit;
			btnTSE = btnTrad;
		}
		else if (intTSE == 1) {
			btnS = btnSingleC;
			btnM = btnMultiC;
			btnQ = btnQuitC;
			btnTSE = btnSimp;
		}
		else if (intTSE == 2) {
			btnS = btnSingleE;
			btnM = btnMultiE;
			btnQ = btnQuitE;
			btnTSE = btnEng;
		}
		// Single-player button
		if (GUI.Button(new Rect(140,310,200,64), btnS, styBtn)) StartCoroutine(fPlayG1());
		// Multi-player button
		if (GUI.Button(new Rect(140,390,200,64), btnM, styBtn)) StartCoroutine(fPlayG2());
		// Quit button
		if (GUI.Button(new Rect(140,470,200,64), btnQ, styBtn)) StartCoroutine(fPlayC());
		// Language button
		if (GUI.Button(new Rect(140,650,200,64), btnTSE, styBtn)) {
			// Cycles 0, 1, 2, 0 and saves at once, so the other screens read the new language when
			// they load.
			intTSE++;
			intTSE %= 3;
			PlayerPrefs.SetInt("iTSE", intTSE);
			fPlayC1();
		}

		GUI.matrix = svMatrix; // Restore GUI matrix
	} 

	public IEnumerator fPlayC() {
		audio.PlayOneShot(audio4Click, 2.0f);
		// The delay lets the click be heard before quitting.
		yield return new WaitForSeconds(1);
		Application.Quit();
	}

	public void fPlayC1() {
		audio.PlayOneShot(audio4Click, 2.0f);
	}

	public IEnumerator fPlayG1() {
		audio.volume = 0.5f;
		audio.PlayOneShot(audio4Go);
		// Single play makes red the only user seat and leaves the rest empty; level04 then adds
		// the chosen opponents.
		PlayerPrefs.SetInt("iRed", 1);
		PlayerPrefs.SetInt("iYlw", 0);
		PlayerPrefs.SetInt("iBlu", 0);
		PlayerPrefs.SetInt("iGrn", 0);
		PlayerPrefs.SetInt("i246", 0);
		PlayerPrefs.SetInt("iPly", 0);
		PlayerPrefs.SetInt("iSound", 1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("level04");
	}

	public IEnumerator fPlayG2() {
		audio.volume = 0.5f;
		audio.PlayOneShot(audio4Go);
		// Multi play presets red and blue as user and yellow and green as auto, which level02 then
		// shows as its starting choice.
		PlayerPrefs.SetInt("iRed", 1);
		PlayerPrefs.SetInt("iYlw", 2);
		PlayerPrefs.SetInt("iBlu", 1);
		PlayerPrefs.SetInt("iGrn", 2);
		PlayerPrefs.SetInt("i246", 0);
		PlayerPrefs.SetInt("iPly", 0);
		PlayerPrefs.SetInt("iSound", 1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("level02");
	}
}
