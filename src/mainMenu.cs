/*
 * Drives the menu scene: it restores the saved sound setting, switches panels by hiding all of
 * Panels and showing one, cycles doctor and patient choices, and loads a gameplay scene after a
 * loading panel. Static fields carry the chosen level and return flags across scene loads, so
 * gamePlayScript reads currentOpr and gamePlayObj sets levelselectOPD before reloading scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour {

	public GameObject[] Panels;
	public GameObject[] doctors;
	public GameObject[] patient;

	public static bool levelselectOT;
	public static bool levelselectOPD;

	/// <summary>
	/// gamePlayScript.Start reads this as the index of the step and body model to show.
	/// </summary>
	public static int currentOpr;//get the current opr number and play the function for opr no.1
	public static int currOTlevel;//get the current opr number and play the function for opr no.1
	
	int indexDoc;
	int indexPat;
	
	public Sprite[] soundOnOff;
	public GameObject soundBtn;
	
	public static float currentTime;//get timer for a specific level
	
	public AudioClip Buttonaudiclip;

	bool isSound;
	// Use this for initialization
	void Start () {
				

		// The saved value 0, which is also the default, means sound on and 1 means off, matching
		// what the sound button writes.
		isSound = PlayerPrefs.GetInt ("sound", 0) == 0;
		if (isSound) {

						soundBtn.GetComponent<Image> ().sprite = soundOnOff [0];
				} else {
						soundBtn.GetComponent<Image> ().sprite = soundOnOff [1];
						print ("sound off");
				}

		// Pausing the listener silences the scene's audio.
		AudioListener.pause = !isSound;


				if (levelselectOPD) {
						foreach (GameObject ob in Panels) {
								ob.SetActive (false);
						}

						Panels [4].SetActive (true);
						levelselectOPD = false;
				}
				// Both flags are cleared once used; if both were set, the OT panel wins because
				// this check runs second.
				if (levelselectOT) {
						foreach (GameObject ob in Panels) {
								ob.SetActive (false);
						}

						Panels [5].SetActive (true);
						levelselectOT = false;
				}

				// Time.timeScale is global and survives scene loads, so it is forced back to 1
				// here.
				Time.timeScale = 1;

		}

	public void levelTime(float time)//set the timer for the specific level
	{
		currentTime = time;
	}

	public void opr(int crOp)//next button of Hospital Button
	{
		
		currentOpr = crOp;
		print ("currentOpr operator" + currentOpr);
		moveNext ();
	}
	
	public void OTopr(int crOp)//next button of Hospital Button
	{

		currOTlevel = crOp;
		print ("currentOpr operator" + currentOpr);
		moveNexttoOT ();
	}

	public void doctorSelect() //for the doctors sapwn at certian doctor
	{
				
	}
	
	public void docRL(string dir)//right left button controls
	{
		if (dir == "next") {
			indexDoc ++;
		}
		else if(dir == "prev"){
			indexDoc --;
		}
		
		// Wraps over three doctors: 2 with next gives 3, which becomes 0, and 0 with prev gives
		// -1, which becomes 2.
		if (indexDoc >= 3) {
			indexDoc = 0;
		}
		if (indexDoc < 0) {
			indexDoc = 2;
		}
		
		// Any other dir string leaves the index alone but still refreshes which doctor is shown.
		foreach (GameObject ob in doctors) {
			ob.SetActive(false);
		}
		
		doctors [indexDoc].SetActive (true);
		print (indexDoc);
	}
	
	public void PatientRL(string dir)//right left button controls
	{
		if (dir == "next") {
			indexPat ++;
		}
		else if(dir == "prev"){
			indexPat --;
		}
		
		// The same wrapping over two patients, so the index alternates between 0 and 1 either way.
		if (indexPat >= 2) {
			indexPat = 0;
		}
		if (indexPat < 0) {
			indexPat = 1;
		}
		
		foreach (GameObject ob in patient) {
			ob.SetActive(false);
		}
		
		patient [indexPat].SetActive (true);
		print (indexPat);
	}
	
	public void moveNext()
	{
		foreach(GameObject ob in Panels)
		{
			ob.SetActive(false);
		}
		
		// Panels[0] serves as the loading screen while the coroutine waits.
		Panels [0].SetActive (true);
		StartCoroutine (loadingFunc());
		
	}
	public void moveNexttoOT()
	{
		foreach(GameObject ob in Panels)
		{
			ob.SetActive(false);
		}
		
		Panels [0].SetActive (true);
		StartCoroutine (loadingFuncOT());

	}

	/// <summary>
	/// Each panel branch hides all of Panels and shows one: back and no show 1, doctorSelection 2,
	/// patientSelection 3, checkup 4, ot 5 and quit 6; an unknown string does nothing.
	/// </summary>
	public void MenuBtnsFunc(string btns)//different button function on first panel
	{
		if (btns == "back") {
						gameObject.GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1);
						foreach (GameObject ob in Panels) {
								ob.SetActive (false);
						}
						Panels [1].SetActive (true);
						AdsManager.Instance.ShowInterstitial ();

				} else if (btns == "doctorSelection") {
			gameObject.GetComponent <AudioSource>().PlayOneShot (Buttonaudiclip,1);
			foreach(GameObject ob in Panels)
			{
				ob.SetActive(false);
			}
			Panels[2].SetActive (true);
		}
		else if(btns == "patientSelection"){
			gameObject.GetComponent <AudioSource>().PlayOneShot (Buttonaudiclip,1);
			foreach(GameObject ob in Panels)
			{
				ob.SetActive(false);
			}
			Panels[3].SetActive(true);	
		}
		 else if (btns == "checkup") {
						gameObject.GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1);
						foreach (GameObject ob in Panels) {
								ob.SetActive (false);
						}
						Panels [4].SetActive (true);
				} else if (btns == "sound") {
			
			gameObject.GetComponent <AudioSource>().PlayOneShot (Buttonaudiclip,1);
			// The new value is saved at once, 0 for on and 1 for off, so Start restores it on the
			// next launch.
			isSound = !isSound;
			if(isSound)
			{
				PlayerPrefs.SetInt("sound",0);
				soundBtn.GetComponent<Image>().sprite = soundOnOff[0];
			}
			else
			{
				PlayerPrefs.SetInt ("sound",1);
				soundBtn.GetComponent<Image>().sprite = soundOnOff[1];
				print ("sound off");
			}
			
			AudioListener.pause = !isSound;
			
		}
				else if(btns == "rateUs")
				{
					gameObject.GetComponent <AudioSource>().PlayOneShot (Buttonaudiclip,1);
					Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.hospitalgame");
				}
				else if(btns == "more")
				{
					gameObject.GetComponent <AudioSource>().PlayOneShot (Buttonaudiclip,1);
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
				}
				else if(btns == "ot")
				{
					gameObject.GetComponent <AudioSource>().PlayOneShot (Buttonaudiclip,1);
					print("here");
					foreach(GameObject ob in Panels)
					{
						ob.SetActive(false);
					}
					Panels[5].SetActive (true);
				}
				else if (btns == "no") {
						gameObject.GetComponent<AudioSource> ().PlayOneShot (Buttonaudiclip, 1);
						foreach (GameObject ob in Panels) {
								ob.SetActive (false);
						}
						Panels [1].SetActive (true);
				} else if (btns == "yes") {
						// Application.Quit has no effect in the editor.
						Application.Quit ();
				} else if (btns == "quit") {
						gameObject.GetComponent <AudioSource> ().PlayOneShot (Buttonaudiclip, 1);
						foreach (GameObject ob in Panels) {
								ob.SetActive (false);
						}
						Panels [6].SetActive (true);
				}


		}

	IEnumerator loadingFunc()
	{
		// WaitForSeconds uses scaled time, which Start has set to 1, so the loading panel shows
		// for three seconds.
		yield return new WaitForSeconds (3);
		// Build index 2 is the OPD route; loadingFuncOT loads 3 for the OT route.
		Application.LoadLevel (2);
		Panels [0].SetActive (false);
		AdsManager.Instance.ShowInterstitial ();
	}
	IEnumerator loadingFuncOT()
	{
		yield return new WaitForSeconds (3);
		Application.LoadLevel (3);
		Panels [0].SetActive (false);
		AdsManager.Instance.ShowInterstitial ();
	}
}
