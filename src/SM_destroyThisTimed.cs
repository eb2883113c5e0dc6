using UnityEngine;

public partial class SM_destroyThisTimed : MonoBehaviour {
	public float destroyTime;
	
	public SM_destroyThisTimed() {
		destroyTime = 5;
	}

	public void Start () {
		// Removal waits destroyTime seconds, default 5, counted from Start, not creation.
		Destroy(this.gameObject, destroyTime);
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
