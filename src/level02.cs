/*
 * Lets players set each of the four colors to none, user or auto and pick a take-off rule, then
 * saves those choices to PlayerPrefs and moves on. Start loads the saved modes and picks a large
 * texture per color. OnGUI redraws on each GUI pass in a 480x800 design space, highlighting the
 * current modes, and its buttons change the mode fields in place. The Start button checks the
 * seats, writes the prefs and runs fPlayG, which loads level01 after the go sound; the Back button
 * loads level03 without saving.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class level02 : MonoBehaviour
{
	public Transform myTF;

	// for Texture
	public Texture bg01;
	public Texture chessRed;
	public Texture chessYlw;
	public Texture chessBlu;
	public Texture chessGrn;	
	public Texture btnCom40;
	public Texture btnUser40;
	public Texture btnNone40;
	public Texture btnCom40b;
	public Texture btnUser40b;
	public Texture btnNone40b;
	public Texture btnCom48;
	public Texture btnUser48;
	public Texture btnNone48;
	public GUIStyle styBtn;
	public GUIStyle styBtn2;
	public GUIStyle styBtn3;
	public GUIStyle styBtn4;
	public Texture selRed;
	public Texture selYlw;
	public Texture selBlu;
	public Texture selGrn;
	public Texture selDummy;
	// for var
	public int modeRed;
	public int modeYlw;
	public int modeBlu;
	public int modeGrn;
	public int mode246;
	public string str246;
	public AudioClip audio4Click;
	public AudioClip audio4Go;
	public int intLang;
	public float originalWidth;
	public float originalHeight;
	Vector3 scale;

	/// <summary>
	/// Design resolution that OnGUI scales from; every rect below is laid out for 480 by 800.
	/// </summary>
	public level02() {
		originalWidth = 480;
		originalHeight = 800;
	}

	void Awake() {
		// Label language index, written by level03 as 0, 1 or 2; any other value leaves every
		// label null.
		intLang = PlayerPrefs.GetInt("iTSE");
	}
	
	void Start ()
	{
		myTF = gameObject.transform;
		// Seat modes per color are 0 none, 1 user and 2 auto, matching the textures chosen below.
		modeRed = PlayerPrefs.GetInt("iRed");
		modeYlw = PlayerPrefs.GetInt("iYlw");
		modeBlu = PlayerPrefs.GetInt("iBlu");
		modeGrn = PlayerPrefs.GetInt("iGrn");
		mode246 = PlayerPrefs.GetInt("i246");

		// A mode246 outside 0 to 2 leaves str246 at its prior value.
		if (mode246 == 0) str246 = "2,4,6";
		else if (mode246 == 1) str246 = "5,6";
		else if (mode246 == 2) str246 = "6";

		// selDummy carries over between the four switches, so a mode outside 0 to 2 gives that
		// color the previous color's texture, or selDummy's prior value for red.
		switch(modeRed) {
			case 0: selDummy = btnNone48; break;
			case 1: selDummy = btnUser48; break;
			case 2: selDummy = btnCom48; break;
		}
		selRed = selDummy;
		switch(modeYlw) {
			case 0: selDummy = btnNone48; break;
			case 1: selDummy = btnUser48; break;
			case 2: selDummy = btnCom48; break;
		}
		selYlw = selDummy;
		switch(modeBlu) {
			case 0: selDummy = btnNone48; break;
			case 1: selDummy = btnUser48; break;
			case 2: selDummy = btnCom48; break;
		}
		selBlu = selDummy;
		switch(modeGrn) {
			case 0: selDummy = btnNone48; break;
			case 1: selDummy = btnUser48; break;
			case 2: selDummy = btnCom48; break;
		}
		selGrn = selDummy;
	}
	
	void Update ()
	{
	}

	void OnGUI()
	{
		int cnt = 0;
		bool hasUser;
		Texture texBtn0 = null;
		Texture texBtn1 = null;
		Texture texBtn2 = null;
		float widthFactor;
		float heightFactor;
		float factor;
		// Uniform scale by the smaller ratio keeps the whole layout on screen: at 720x1280 the
		// width ratio is 1.5 and the height ratio 1.6, so 1.5 is used and the layout fills
		// 720x1200.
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
		// The saved matrix is put back at the end so this scaling does not carry into other GUI
		// drawing.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

		string do1 = null;
		string do2 = null;
		string do3 = null;
		string do4 = null;
		string do5 = null;
		string do6 = null;
		if (intLang == 0) {
			do1 = " 休息";
			do2 = " 用戶";
			do3 = " 自動";
			do4 = "起機點數";
			do5 = "前  頁";
			do6 = "開  始";
		}
		else if (intLang == 1) {
			do1 = " 休息";
			do2 = " 用戶";
			do3 = " 自动";
			do4 = "起机点数";
			do5 = "前  页";
			do6 = "开  始";
		}
		else if (intLang == 2) {
			do1 = "None";
			do2 = "User";
			do3 = "Auto";
			do4 = "Take-Off No.";
			do5 = "Back";
			do6 = "Start";
		}

		GUI.DrawTexture (new Rect(0,0,480,800), bg01);
		GUI.DrawTexture (new Rect(40,215,64,64), chessRed, ScaleMode.ScaleToFit);
		GUI.DrawTexture (new Rect(40,290,64,64), chessYlw, ScaleMode.ScaleToFit);
		GUI.DrawTexture (new Rect(40,365,64,64), chessBlu, ScaleMode.ScaleToFit);
		GUI.DrawTexture (new Rect(40,440,64,64), chessGrn, ScaleMode.ScaleToFit);
		GUI.Label (new Rect(150,200,150,40), do1, styBtn);
		GUI.Label (new Rect(255,200,150,40), do2, styBtn);
		GUI.Label (new Rect(360,200,150,40), do3, styBtn);

		// Each row starts from the plain textures and swaps in the "b" variant for the current
		// mode, so the chosen button stands out. Clicking a button sets the mode and the large
		// texture together.
		texBtn0 = btnNone40;
		texBtn1 = btnUser40;
		texBtn2 = btnCom40;
		if (modeRed == 0)  texBtn0 = btnNone40b;
		else if (modeRed == 1) texBtn1 = btnUser40b;
		else if (modeRed == 2) texBtn2 = btnCom40b;
		if (GUI.Button(new Rect(150,235,80,40), texBtn0, styBtn)) {selRed = btnNone48; modeRed = 0; fPlayC();}
		if (GUI.Button(new Rect(255,235,80,40), texBtn1, styBtn)) {selRed = btnUser48; modeRed = 1; fPlayC();}
		if (GUI.Button(new Rect(360,235,80,40), texBtn2, styBtn)) {selRed = btnCom48; modeRed = 2; fPlayC();}

		texBtn0 = btnNone40;
		texBtn1 = btnUser40;
		texBtn2 = btnCom40;
		if (modeYlw == 0)  texBtn0 = btnNone40b;
		else if (modeYlw == 1) texBtn1 = btnUser40b;
		else if (modeYlw == 2) texBtn2 = btnCom40b;
		if (GUI.Button(new Rect(150,310,80,40), texBtn0, styBtn)) {selYlw = btnNone48; modeYlw = 0; fPlayC();}
		if (GUI.Button(new Rect(255,310,80,40), texBtn1, styBtn)) {selYlw = btnUser48; modeYlw = 1; fPlayC();}
		if (GUI.Button(new Rect(360,310,80,40), texBtn2, styBtn)) {selYlw = btnCom48; modeYlw = 2; fPlayC();}

		texBtn0 = btnNone40;
		texBtn1 = btnUser40;
		texBtn2 = btnCom40;
		if (modeBlu == 0)  texBtn0 = btnNone40b;
		else if (modeBlu == 1) texBtn1 = btnUser40b;
		else if (modeBlu == 2) texBtn2 = btnCom40b;
		if (GUI.Button(new Rect(150,385,80,40), texBtn0, styBtn)) {selBlu = btnNone48; modeBlu = 0; fPlayC();}
		if (GUI.Button(new Rect(255,385,80,40), texBtn1, styBtn)) {selBlu = btnUser48; modeBlu = 1; fPlayC();}
		if (GUI.Button(new Rect(360,385,80,40), texBtn2, styBtn)) {selBlu = btnCom48; modeBlu = 2; fPlayC();}

		texBtn0 = btnNone40;
		texBtn1 = btnUser40;
		texBtn2 = btnCom40;
		if (modeGrn == 0)  texBtn0 = btnNone40b;
		else if (modeGrn == 1) texBtn1 = btnUser40b;
		else if (modeGrn == 2) texBtn2 = btnCom40b;
		if (GUI.Button(new Rect(150,460,80,40), texBtn0, styBtn)) {selGrn = btnNone48; modeGrn = 0; fPlayC();}
		if (GUI.Button(new Rect(255,460,80,40), texBtn1, styBtn)) {selGrn = btnUser48; modeGrn = 1; fPlayC();}
		if (GUI.Button(new Rect(360,460,80,40), texBtn2, styBtn)) {selGrn = btnCom48; modeGrn = 2; fPlayC();}

		GUI.Label (new Rect(50,520,400,40), do4, styBtn);
		GUI.Label (new Rect(50,550,100,40), str246, styBtn4);
		// Take-off buttons store both the index saved to PlayerPrefs and the text shown in the
		// label beside them.
		if (GUI.Button(new Rect(180,550,80,40), "2,4,6", styBtn2)) {mode246 = 0; str246 = "2,4,6"; fPlayC();}
		if (GUI.Button(new Rect(265,550,80,40), "5,6", styBtn2)) {mode246 = 1; str246 = "5,6"; fPlayC();}
		if (GUI.Button(new Rect(350,550,80,40), "6", styBtn2)) {mode246 = 2; str246 = "6"; fPlayC();}

		if (GUI.Button(new Rect(50,620,180,48), do5, styBtn3)) fPlayB();
		if (GUI.Button(new Rect(250,620,180,48), do6, styBtn3)) { 
			// cnt sums the modes, so it passes 1 only for a playable table: user plus user gives 2
			// and user plus auto gives 3, but one user with three empty seats gives 1 and is
			// refused.
			cnt = modeRed + modeYlw + modeBlu + modeGrn;
			// Outside the editor at least one seat must be user. In the editor, tables with no
			// user seat still start, such as two autos with cnt 4.
			if (!Application.isEditor) {
				hasUser = false;
				if (modeRed == 1) hasUser = true;
				if (modeYlw == 1) hasUser = true;
				if (modeBlu == 1) hasUser = true;
				if (modeGrn == 1) hasUser = true;
				if (!hasUser) cnt = 0;
			}
			if (cnt > 1) { 
				PlayerPrefs.SetInt("iRed", modeRed);
				PlayerPrefs.SetInt("iYlw", modeYlw);
				PlayerPrefs.SetInt("iBlu", modeBlu);
				PlayerPrefs.SetInt("iGrn", modeGrn);
				PlayerPrefs.SetInt("i246", mode246);
				// iPly and the four dice keys are reset on every start from this screen.
				PlayerPrefs.SetInt("iPly", 99);
				PlayerPrefs.SetInt("diceR", 0);
				PlayerPrefs.SetInt("diceY", 0);
				PlayerPrefs.SetInt("diceB", 0);
				PlayerPrefs.SetInt("diceG", 0);
				StartCoroutine(fPlayG());
			}
			else fPlayC();
		}

		GUI.matrix = svMatrix; // Restore GUI matrix
	} 
	
	/// <summary>
	/// Needs an AudioSource on the same object; the 2.0 scales the clip's volume.
	/// </summary>
	public void fPlayC() {
		audio.PlayOneShot(audio4Click, 2.0f);
	}

	public void fPlayB() {
		audio.PlayOneShot(audio4Click, 2.0f);
		Application.LoadLevel("level03");
	}

	/// <summary>
	/// The two-second wait lets the go sound play before level01 replaces this scene.
	/// </summary>
	public IEnumerator fPlayG() {
		audio.PlayOneShot(audio4Go);
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel("level01");
	}
}
