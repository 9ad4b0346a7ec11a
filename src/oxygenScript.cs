/*
 * Drags the object with the mouse; while it stays in a trigger with the tube shown, a timer slider
 * fills, and two seconds after it reaches 100, game objects are hidden once.
 */
using UnityEngine;

public class oxygenScript : MonoBehaviour {

	bool tubebool;
	float distance = 17;
	void Start ()
	{
		tubebool = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//drag button
	void OnMouseDrag()
	{
		// The z value of 17 sets the depth, so the object follows the mouse 17 units in front of
		// the main camera.
		Vector3 mousePos = new Vector3 (Input.mousePosition.x,Input.mousePosition.y,distance);
		Vector3 world = Camera.main.ScreenToWorldPoint (mousePos);
		transform.position = world;
	}
	public void hideOxygenicon()
	{
			gamePlayObj.inst.oxygenMask.SetActive(false);
			gamePlayObj.inst.oxygenTube.SetActive(true);
	}
	//when pipe enters mouth
	void OnTriggerStay(Collider col)
	{
		if (gamePlayObj.inst.oxygenTube.activeSelf)			{
				print ("trigger entered");
				gamePlayObj.inst.timerSliderObj.SetActive(true);
				gamePlayObj.inst.timerSlider.value+=1;
				if(gamePlayObj.inst.timerSlider.value>=100)					{
						Invoke("screenOff",2);
					}
			}
	}

	//start new game
	void screenOff()
	{
		// Invoke is queued on every trigger frame once the slider is at 100 or more, so tubebool
		// lets only the first call run.
		if(tubebool)
		{
				gamePlayObj.inst.hidebool=true;
				gamePlayObj.inst.hideObjs();
				print ("screenOFf");
				tubebool = false;
		}
	}
}
