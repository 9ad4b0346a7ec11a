/*
 * Lets the player drag the injection; touching a collider plays the injection animation for three
 * seconds and then completes the level.
 */
using UnityEngine;

public class drag : MonoBehaviour {
	float distance = 12F;
	public GameObject injectionAnimObj;

	void OnMouseDrag(){
		Vector3 screenSpace = new Vector3(Input.mousePosition.x,Input.mousePosition.y ,distance);
		Vector3 world = Camera.main.ScreenToWorldPoint(screenSpace);
		transform.position = world;
	}

	void OnTriggerEnter(Collider col){
		if(gamePlayObj.inst.injection.activeSelf)
		{
		print("trigger entered");
		injectionAnimObj.SetActive(true);
		Invoke("increase",3);
			// Hiding the injection at once makes later contacts fail the check above, so no more
			// calls are scheduled.
			gamePlayObj.inst.injection.SetActive(false);
		}
	}

	void increase()
	{
		print("trigger entered increase");
		injectionAnimObj.SetActive(false);
		gamePlayObj.inst.hidebool = true;
		gamePlayObj.inst.hideObjs();
	}

}
