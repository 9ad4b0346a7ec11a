/*
 * Lets the player drag a capsule; when it touches a collider while either capsule is shown, the
 * medicine step ends half a second later.
 */
using UnityEngine;

public class capsuletablet : MonoBehaviour {
	float distance = 17f;

	// Update is called once per frame
	 void Update () {
	
	}
	void OnMouseDrag(){
		Vector3 screenSpace = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, distance);
		Vector3 world = Camera.main.ScreenToWorldPoint (screenSpace);
		transform.position = world;
	}

	void OnTriggerEnter(Collider col){
		if(gamePlayObj.inst.greemcapsule.activeSelf || gamePlayObj.inst.redcapsule.activeSelf)
		{
			print("trigger entered");
			Invoke("screenOff",0.5f);
		}
	}

	void screenOff()
	{
		// Green is checked first, so if both are active the green branch runs and completes the
		// level through hideObjs; the red branch only shows the good-job panel.
		if (gamePlayObj.inst.greemcapsule.activeSelf) {
			gamePlayObj.inst.hidebool = true;
			gamePlayObj.inst.hideObjs ();
			gamePlayObj.inst.greemcapsule.SetActive(false);
		} else {
			gamePlayObj.inst.redcapsule.SetActive(false);
			gamePlayObj.inst.goodJobPanel.SetActive(true);
		}
			print("welldone");
	}
}
