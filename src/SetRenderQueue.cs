/*
 * Each frame, edit mode included, copies renderQueue onto the renderer's shared material; Start
 * applies it at once, and runOnlyOnce during play disables it after one pass.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderQueue : MonoBehaviour
{
	public int renderQueue = 30000;
	public bool runOnlyOnce = false;
	
	void Start()
	{
		Update();
	}
	
	void Update ()
	{
		if(GetComponent<Renderer>() != null && GetComponent<Renderer>().sharedMaterial != null)
			GetComponent<Renderer>().sharedMaterial.renderQueue = renderQueue;
			
		if(runOnlyOnce && Application.isPlaying)	
			enabled = false;
	}
}
