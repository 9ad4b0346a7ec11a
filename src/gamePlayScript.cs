/*
 * Shows the step and sick-child model chosen in the menu, and handles the pause, resume, restart
 * and home buttons.
 */
using UnityEngine;

public class gamePlayScript : MonoBehaviour {

	public GameObject[] Steps;
	public GameObject[] MikeBodyParts;
	public static int gameSteps = 0;
	public static gamePlayScript instance;

	public GameObject pausedPanel;

	// Use this for initialization
	void Start () {
		instance = this;
		foreach(GameObject ob in Steps)
		{
			ob.SetActive(false);
		}
		gameSteps = mainMenu.currentOpr;//current opr to gamesteps
		// currentOpr indexes both arrays, so each array needs more entries than the largest value
		// it can take.
		Steps[gameSteps].SetActive(true);//set the step set to active
		
		foreach(GameObject ob in MikeBodyParts)
		{
			ob.SetActive(false);
		}
		MikeBodyParts[gameSteps].SetActive(true);//specific sick child for every step

	}

	public void next()
	{
		foreach(GameObject ob in Steps)
		{
			ob.SetActive(false);
		}
		// next leaves gameSteps unchanged; any value above 6 leaves every step and body part
		// hidden.
		if(gameSteps<=6)
		{
		Steps[gameSteps].SetActive(true);
		}
		
		foreach(GameObject ob in MikeBodyParts)
		{
			ob.SetActive(false);
		}
		if(gameSteps<=6)
		{
		MikeBodyParts[gameSteps].SetActive(true);
		}
		}
	public void pause()
	{
		pausedPanel.SetActive (true);
		// A time scale of 0 also stalls Invoke delays and WaitForSeconds; every other button puts
		// it back to 1, because the value persists across scene loads.
		Time.timeScale = 0;
		AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp ();
	}

	public void resume()
	{
		pausedPanel.SetActive (false);
		Time.timeScale = 1;
	}

	public void restart()
	{
		pausedPanel.SetActive (false);
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void home()
	{
		pausedPanel.SetActive (false);
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}
}
