/*
 * Shows a loading bar while scene 1 loads in the background, activating the scene only after the
 * bar reaches 100%.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loading : MonoBehaviour{
	public Transform slider,percetage;
	// Use this for initialization
	void Start () {
		LoadGame ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void LoadGame (){
		StartCoroutine(StartLoading(1));
	}

	private IEnumerator StartLoading(int scene) 
	{
		int displayProgress = 0;
		int toProgress = 0;
		AsyncOperation op = Application.LoadLevelAsync(scene);
		// With activation held, the scene loads but does not switch until the counter finishes.
		op.allowSceneActivation = false;
		
		toProgress = 100;
		// The counter rises by one each frame and does not depend on op.progress, so the loading
		// screen lasts at least 100 frames.
		while (displayProgress < toProgress) {
			++displayProgress;
			SetLoadingPercentage(displayProgress);
			yield return new WaitForEndOfFrame();
		}
		
		op.allowSceneActivation = true;
	}
	private void SetLoadingPercentage(int progress) {
		slider.GetComponent<UISlider>().value = progress / 100.0f;
		percetage.GetComponent<UILabel>().text = progress + "%";
	}
}
