/*
 * Single-player setup: the player picks one color to play, an opponent count and a take-off rule.
 * The start handler in OnGUI turns these into seat modes and a dice order, saves them to
 * PlayerPrefs and loads level01. Start reads the saved values into fields, and OnGUI both draws
 * from and edits those fields on each GUI pass. Back loads level03 without saving.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class level04 : MonoBehaviour
{
	public Transform myTF;

	// for Texture
	public Texture bg01;
	public Texture btnRed1;
	public Texture btnYlw1;
	public Texture btnBlu1;
	public Texture btnGrn1;	
	public Texture btnRed2;
	public Texture btnYlw2;
	public Texture btnBlu2;
	public Texture btnGrn2;	
	public Texture selRed;
	public Texture selYlw;
	public Texture selBlu;
	public Texture selGrn;
	// for var
	public int modeRed;
	public int modeYlw;
	public int modeBlu;
	public int modeGrn;
	public GUIStyle styBtn;
	public GUIStyle styBtn2;
	public GUIStyle styBtn3;
	public GUIStyle styBtn4;
	public int mode246;
	public string str246;
	public int mode123;
	public string str123;
	public AudioClip audio4Click;
	public AudioClip audio4Go;
	public float originalWidth;
	public float originalHeight;
	Vector3 scale;
	public int intLang;
	
	public level04() {
		originalWidth = 480;
		originalHeight = 800;
	}

	void Awake() {
		intLang = PlayerPrefs.GetInt("iTSE");
	}
	
	void Start ()
	{
		modeRed = PlayerPrefs.GetInt("iRed");
		modeYlw = PlayerPrefs.GetInt("iYlw");
		modeBlu = PlayerPrefs.GetInt("iBlu");
		modeGrn = PlayerPrefs.GetInt("iGrn");
		mode246 = PlayerPrefs.GetInt("i246");
		// iPly holds the opponent count as 0 to 2, shown as 1 to 3; other values leave str123
		// unset.
		mode123 = PlayerPrefs.GetInt("iPly");
		switch(mode123) {
			case 0: str123 = "1"; break;
			case 1: str123 = "2"; break;
			case 2: str123 = "3"; break;
		}
				
		if (mode246 == 0) str246 = "2,4,6";
		else if (mode246 == 1) str246 = "5,6";
		else if (mode246 == 2) str246 = "6";
	}
	
	void Update ()
	{
	}

	void OnGUI()
	{
		int red = 0;
		int ylw = 0;
		int blu = 0;
		int grn = 0;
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

		string do1 = null;
		string do2 = null;
		string do3 = null;
		string do4 = null;
		string do5 = null;
		if (intLang == 0) {
			do1 = "請選擇";
			do2 = "對手數目";
			do3 = "起機點數";
			do4 = "前  頁";
			do5 = "開  始";
		}
		else if (intLang == 1) {
			do1 = "请选择";
			do2 = "对手数目";
			do3 = "起机点数";
			do4 = "前  页";
			do5 = "开  始";
		}
		else if (intLang == 2) {
			do1 = "Please Select :-";
			do2 = "No. of Enemy";
			do3 = "Take-Off No.";
			do4 = "Back";
			do5 = "Start";
		}

		// The first user color, checked in red, yellow, blue, green order, keeps a 90-pixel
		// button. The others shrink to 70 and shift by 10 to stay centered; for example, yellow
		// becomes 150,270,70,70 when red is chosen. With no user color every button stays full
		// size.
		int adj1 = 0;
		int adj2 = 0;
		int adj3 = 0;
		int adj4 = 0;
		if (modeRed == 1) {
			adj1 = 0;
			adj2 = 20;
			adj3 = 20;
			adj4 = 20;
		}
		else if (modeYlw == 1) {
			adj1 = 20;
			adj2 = 0;
			adj3 = 20;
			adj4 = 20;
		}
		else if (modeBlu == 1) {
			adj1 = 20;
			adj2 = 20;
			adj3 = 0;
			adj4 = 20;
		}
		else if (modeGrn == 1) {
			adj1 = 20;
			adj2 = 20;
			adj3 = 20;
			adj4 = 0;
		}

		GUI.DrawTexture (new Rect(0,0,480,800), bg01);
		GUI.Label (new Rect(50,220,400,40), do1, styBtn);
		// Each color button makes that color the single user seat and clears the others.
		if (GUI.Button(new Rect(40 + (adj1/2), 260 + (adj1/2), 90 - adj1, 90 - adj1), btnRed1, styBtn)) {modeRed = 1; modeYlw = 0; modeBlu = 0; modeGrn = 0; fPlayC();}
		if (GUI.Button(new Rect(140 + (adj2/2), 260 + (adj2/2), 90 - adj2, 90 - adj2), btnYlw1, styBtn)) {modeRed = 0; modeYlw = 1; modeBlu = 0; modeGrn = 0; fPlayC();}
		if (GUI.Button(new Rect(240 + (adj3/2), 260 + (adj3/2), 90 - adj3, 90 - adj3), btnBlu1, styBtn)) {modeRed = 0; modeYlw = 0; modeBlu = 1; modeGrn = 0; fPlayC();}
		if (GUI.Button(new Rect(340 + (adj4/2), 260 + (adj4/2), 90 - adj4, 90 - adj4), btnGrn1, styBtn)) {modeRed = 0; modeYlw = 0; modeBlu = 0; modeGrn = 1; fPlayC();}

		GUI.Label (new Rect(50,380,400,40), do2, styBtn);
		GUI.Label (new Rect(50,410,100,40), str123, styBtn4);
		if (GUI.Button(new Rect(180,410,80,40), "1", styBtn2)) {mode123 = 0; str123 = "1"; fPlayC();}
		if (GUI.Button(new Rect(265,410,80,40), "2", styBtn2)) {mode123 = 1; str123 = "2"; fPlayC();}
		if (GUI.Button(new Rect(350,410,80,40), "3", styBtn2)) {mode123 = 2; str123 = "3"; fPlayC();}

		GUI.Label (new Rect(50,490,400,40), do3, styBtn);
		GUI.Label (new Rect(50,520,100,40), str246, styBtn4);
		if (GUI.Button(new Rect(180,510,80,40), "2,4,6", styBtn2)) {mode246 = 0; str246 = "2,4,6"; fPlayC();}
		if (GUI.Button(new Rect(265,510,80,40), "5,6", styBtn2)) {mode246 = 1; str246 = "5,6"; fPlayC();}
		if (GUI.Button(new Rect(350,510,80,40), "6", styBtn2)) {mode246 = 2; str246 = "6"; fPlayC();}

		if (GUI.Button(new Rect(50,620,180,48), do4, styBtn3)) fPlayB();
		if (GUI.Button(new Rect(250,620,180,48), do5, styBtn3)) { 
			// Opponents are set to auto (2) without clearing other seats first. In the cycle red,
			// yellow, blue, green, one opponent takes the seat opposite the user, two take both
			// neighbors and three take all the others.
			if (mode123 == 0) {
				if (modeRed == 1) modeBlu = 2;
				else if (modeYlw == 1) modeGrn = 2;
				else if (modeBlu == 1) modeRed = 2;
				else if (modeGrn == 1) modeYlw = 2;
			}
			else if (mode123 == 1)
			{
				if (modeRed == 1) {
					modeYlw = 2; modeGrn = 2; 
				}
				else if (modeYlw == 1) {
					modeRed = 2; modeBlu = 2; 
				}
				else if (modeBlu == 1) {
					modeYlw = 2; modeGrn = 2; 
				}
				else if (modeGrn == 1) {
					modeRed = 2; modeBlu = 2; 
				}
			}
			else if (mode123 == 2)
			{
				if (modeRed == 1) {
					modeYlw = 2; modeGrn = 2; modeBlu = 2;
				}
				else if (modeYlw == 1) {
					modeRed = 2; modeBlu = 2; modeGrn = 2; 
				}
				else if (modeBlu == 1) {
					modeYlw = 2; modeGrn = 2; modeRed = 2; 
				}
				else if (modeGrn == 1) {
					modeRed = 2; modeBlu = 2; modeYlw = 2; 
				}
			}
			// The user color gets dice order 1, and the other colors get 2, 3 and 4 in red,
			// yellow, blue, green order, seated or not. A blue user gives red 2, yellow 3, blue 1
			// and green 4. With no user color all four stay 0.
			if (modeRed == 1) {
				red = 1;
				ylw = 2;
				blu = 3;
				grn = 4;
			}
			else if (modeYlw == 1) {
				red = 2;
				ylw = 1;
				blu = 3;
				grn = 4;
			}
			else if (modeBlu == 1) {
				red = 2;
				ylw = 3;
				blu = 1;
				grn = 4;
			}
			else if (modeGrn == 1) {
				red = 2;
				ylw = 3;
				blu = 4;
				grn = 1;
			}
			PlayerPrefs.SetInt("iRed", modeRed);
			PlayerPrefs.SetInt("iYlw", modeYlw);
			PlayerPrefs.SetInt("iBlu", modeBlu);
			PlayerPrefs.SetInt("iGrn", modeGrn);
			PlayerPrefs.SetInt("i246", mode246);
			PlayerPrefs.SetInt("iPly", mode123);
			PlayerPrefs.SetInt("diceR", red);
			PlayerPrefs.SetInt("diceY", ylw);
			PlayerPrefs.SetInt("diceB", blu);
			PlayerPrefs.SetInt("diceG", grn);
			StartCoroutine(fPlayG());
		}

		GUI.matrix = svMatrix; // Restore GUI matrix
	} 
	
	public void fPlayC() {
		// The 0.5 volume set here stays on the AudioSource for later sounds from this screen.
		audio.volume = 0.5f;
		audio.PlayOneShot(audio4Click, 2.0f);
	}
	
	public void fPlayB() {
		audio.PlayOneShot(audio4Click, 2.0f);
		Application.LoadLevel("level03");
	}
	
	public IEnumerator fPlayG() {
		audio.volume = 0.5f;
		audio.PlayOneShot(audio4Go);
		// The wait lets the go sound play before level01 loads.
		yield return new WaitForSeconds(2);
		Application.LoadLevel("level01");
	}

}
