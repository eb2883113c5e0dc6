/*
 * On start, places this object at a bottom screen corner, 8 world units in front of the main
 * camera.
 */
using UnityEngine;

public partial class bord : MonoBehaviour {
	public int type;
	public Camera cam;

	// Use this for initialization
	public void Start () {
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		// Type 1 gives bottom-left, type 2 gives bottom-right, and any other value leaves the
		// position unchanged.
		if(type == 1)
			this.transform.position = cam.ScreenToWorldPoint(new Vector3(0, 0, 8));
		else if(type == 2)
			this.transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 8));
	}
}
