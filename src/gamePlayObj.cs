/*
 * Holds the gameplay scene's panels, tools and buttons and exposes itself through the static inst
 * so the tool scripts can reach them. UI buttons reveal a tool, and the tool scripts set hidebool
 * and call hideObjs. hideObjs shows the success messages and hides every tool, and after timed
 * Invoke calls the good-job panel appears. OnNext returns to scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamePlayObj : MonoBehaviour {
	
	public GameObject injectionBtn;
	public GameObject tempBtn;
	public GameObject injection;
	public GameObject oxygenMask;
	public GameObject oxygenTube;
	public GameObject timerSliderObj;
	public GameObject thermoObj;
	public GameObject StethoscopeBtn;
	public GameObject StethoscopeObj;
	public GameObject monitorScreen;
	public GameObject greenPileBtn;
	public GameObject RedPileBtn;
	public GameObject greemcapsule;
	public GameObject redcapsule;
	public GameObject goodJobPanel;
	public GameObject nursePanel;
	public GameObject gameplayPanel;
	public GameObject starsPanel;
	public GameObject baloonsPanel;
	
	public Slider timerSlider;
	public Text nursePanelText;
	
	public Text temptmporaryTxt;
	public Text temperatureReal;
	public GameObject tempTemporarytxtObj;
	public GameObject temp2realtxtObj;
	
	public int tempChangesinteger;
	public int temprealInteger;
	
	public AudioClip kidsHey;
	
	public bool tempbool;
	public bool hidebool;
	public bool compBool;
	
	public static bool nextCheck;
	
	
	/// <summary>
	/// Assigned in Start, so other scripts can use it only after this component's Start has run.
	/// </summary>
	public static gamePlayObj inst;
	
	// Use this for initialization
	void Start () {
		starsPanel.SetActive (false);

		inst = this;
		tempbool = true;
		hidebool = false;
		tempChangesinteger = 22;
		nursePanel.SetActive (true);
		// The nurse message stays for seven seconds before the gameplay panel replaces it.
		Invoke ("hideNurse", 7);
		compBool = true;
		nextCheck = false;

	}
	void hideNurse()
	{
		nursePanel.SetActive (false);
		gameplayPanel.SetActive (true);
	}
	
	public void oxygenBtn()
	{
		oxygenTube.SetActive (true);
		oxygenMask.SetActive (false);
		print("over here");
	}
	
	public void InjectionBtn()
	{
		injectionBtn.SetActive (false);
		injection.SetActive (true);

	}
	public void hideObjs()
	{
		print("trigger entered hide it ");
		// Callers must set hidebool first; it is cleared below, so a second call does nothing
		// until it is set again.
		if (hidebool) {
						nursePanel.SetActive (true);
						nursePanelText.text = "Good Job! Your Patient is fine now.";
			Invoke("hideNurse",3);

			starsPanel.SetActive (true);

			hidebool = false;
			injection.SetActive (false);
			timerSliderObj.SetActive (false);
			oxygenTube.SetActive (false);
			temp2realtxtObj.SetActive (false);
			thermoObj.SetActive (false);
			StethoscopeObj.SetActive (false);

			// Resetting the slider lets the stethoscope timer start from zero the next time.
			timerSlider.value = 0;
						// Needs gamePlayScript.instance to be already assigned in this scene.
						foreach (GameObject obj in gamePlayScript.instance.MikeBodyParts)
			{
				obj.SetActive(false);
			}


			print("well herer");
			Invoke("hideStars",3);
			baloonsPanel.SetActive(true);
		
			gameObject.GetComponent<AudioSource> ().PlayOneShot (kidsHey, 1);
				}
	}
	
	void hideStars()
	{
		starsPanel.SetActive (false);
		goodJobPanel.SetActive (true);
				baloonsPanel.SetActive(false);
				// compBool is set true only in Start, so the completion ad call runs at most once
				// per scene load.
				if(compBool)
				{
					AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();
				compBool = false;
				}
	}
	
	public void checkTemp()
	{
		
		thermoObj.SetActive (true);
		gamePlayScript.instance.Steps [0].SetActive (true);
		tempBtn.SetActive (false);
		
	}
	
	
	void tempDisplay()
	{
		temp2realtxtObj.SetActive (false);
		// For example, a temprealInteger of 37 is shown as "37°".
		temperatureReal.text = temprealInteger.ToString () + "\u00B0";
		
		// tempbool makes only the first call schedule hideObjs.
		if (tempbool) {
			temp2realtxtObj.SetActive (true);
			Invoke ("hideObjs", 3);
			tempbool = false;
		}
	}
	
	
	public void greenCap()
	{
		greenPileBtn.SetActive (false);
		greemcapsule.SetActive (true);
	}
	
	public void RedCap()
	{
		redcapsule.SetActive (true);
		RedPileBtn.SetActive (false);
	}
	
	public void stethoscpe()
	{
		StethoscopeBtn.SetActive (false);
		StethoscopeObj.SetActive (true);
	}
	
	public void OnNext()//go to next game
	{
		// Time.timeScale is global and survives scene loads, so it is put back to 1 here;
		// levelselectOPD is static too, and mainMenu.Start reads it to open the checkup panel.
		Time.timeScale = 1;
		nextCheck = true;
		Application.LoadLevel (0);
		mainMenu.levelselectOPD = true;
		goodJobPanel.SetActive(false);
	}
}
