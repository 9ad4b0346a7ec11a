/*
 * Lets the player drag the stethoscope and, while it overlaps a collider, fills the shared timer
 * slider; at 100 it closes the monitor and completes the level.
 */
using UnityEngine;

public class Stethoscope : MonoBehaviour {
	bool triggerbool ;
	float distance = 17F;
	// Use this for initialization
	void Start () {
		triggerbool = true;
	}
	
	void OnMouseDrag(){
		Vector3 screenSpace = new Vector3(Input.mousePosition.x,Input.mousePosition.y ,distance);
		Vector3 world = Camera.main.ScreenToWorldPoint(screenSpace);
		transform.position = world;
	}

	/// <summary>
	/// Runs every physics step while the colliders overlap, so the slider rises once per step.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(gamePlayObj.inst.StethoscopeObj.activeSelf)
		{
			print("trigger entered");
			gamePlayObj.inst.timerSliderObj.SetActive(true);
			gamePlayObj.inst.timerSlider.value++;
			gamePlayObj.inst.monitorScreen.SetActive(true);
			if(gamePlayObj.inst.timerSlider.value>=100)
			{
				Invoke("screenOff",2);
			}
		}
	}

	void screenOff()
	{
		// Once the slider is at 100, each further step schedules another call, and this flag lets
		// only the first one act.
		if(triggerbool)
		{
		gamePlayObj.inst.monitorScreen.SetActive(false);
		gamePlayObj.inst.hidebool = true;
		gamePlayObj.inst.hideObjs();
		triggerbool = false;
		}
	}
}
