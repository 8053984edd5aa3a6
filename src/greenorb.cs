/*
 * At first contact, starts the green effect on the colorswitch component of the object named
 * "scripts", then lifts this orb's child camera and brings it back before destroying the orb.
 */
using UnityEngine;
using System.Collections;

public class greenorb : MonoBehaviour {
	
	void OnCollisionEnter (Collision collision) {
		GameObject.Find ("scripts").GetComponent<colorswitch>().greenSphereHit();
		// Without disabling the collider, further contacts would start the effect and the camera
		// sequence again.
		this.GetComponent<SphereCollider>().enabled = false;

		StartCoroutine(cameramove());
		
	}
	
	IEnumerator cameramove ()
	{
		this.transform.Find ("Camera").gameObject.SetActive (true);
		
		Vector3 start = new Vector3(0, 2, 0);
		Vector3 target = new Vector3(0, 30, 0);
		iTween.MoveTo (this.transform.Find ("Camera").gameObject, iTween.Hash("position", target, "time", 2, "loopType", "none", "delay", 0, "easeType", "easeInOutQuad", "islocal", true));
		
		yield return new WaitForSeconds (3);
		
		iTween.MoveTo (this.transform.Find ("Camera").gameObject, iTween.Hash("position", start, "time", 2, "loopType", "none", "delay", 0, "easeType", "easeInOutQuad", "islocal", true));
		// Matches the two-second return tween, so the camera is back at local height 2 before it
		// is deactivated.
		yield return new WaitForSeconds (2);
		this.transform.Find ("Camera").gameObject.SetActive (false);
		this.renderer.enabled = false;
		Destroy (this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
