/*
 * Switches between four settings tabs. Each tab method plays the click sound, tints its own tab
 * white and the others grey (0.39), shows only its own content panel, and sets this object's
 * sprite. SetDefault selects tab 1 with sprite "29", and the other tab methods use "34".
 * OnInfoClick hides the info object, tells GameManager the settings are opening, and jumps
 * straight to tab 4.
 */
using UnityEngine;

public class SettingControl : MonoBehaviour {
    public GameObject tab1;
    public GameObject tab2;
    public GameObject tab3;
    public GameObject tab4;
    public GameObject content_Tab1;
    public GameObject content_Tab2;
    public GameObject content_Tab3;
    public GameObject content_Tab4;
    /// <summary>
    /// Hidden by OnInfoClick before the panel opens on tab 4.
    /// </summary>
    public GameObject aInfo;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnInfoClick() {
        aInfo.SetActive(false);
        // The settings opening is reported to GameManager before tab 4 is selected, so the tab's
        // click sound plays after that call.
        GameManager.instance.OnSettingOpen();
        SetTab4();
    }
    /// <summary>
    /// Selects tab 1. This is the only tab method that sets sprite "29" instead of "34".
    /// </summary>
    public void SetDefault() 
    {
        GameManager.instance.MainAudio.PlayOneShot(GameManager.instance.musicEffects[0]);
        tab1.GetComponent<UISprite> ().color = Color.white;
        tab2.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab3.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab4.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        content_Tab1.SetActive(true);
        content_Tab2.SetActive(false);
        content_Tab3.SetActive(false);
        content_Tab4.SetActive(false);
        GetComponent<UISprite>().spriteName = "29";
    }
    /// <summary>
    /// Each tab method sets all four tabs and all four panels, so exactly one tab and one panel end
    /// up active whatever the previous state was.
    /// </summary>
    public void SetTab2() 
    {
        GameManager.instance.MainAudio.PlayOneShot(GameManager.instance.musicEffects[0]);
        tab1.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab2.GetComponent<UISprite>().color = Color.white;
        tab3.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab4.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        content_Tab1.SetActive(false);
        content_Tab2.SetActive(true);
        content_Tab3.SetActive(false);
        content_Tab4.SetActive(false);
        GetComponent<UISprite>().spriteName = "34";
    }
    public void SetTab3()
    {
        GameManager.instance.MainAudio.PlayOneShot(GameManager.instance.musicEffects[0]);
        tab1.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab2.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab3.GetComponent<UISprite>().color = Color.white;
        tab4.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        content_Tab1.SetActive(false);
        content_Tab2.SetActive(false);
        content_Tab3.SetActive(true);
        content_Tab4.SetActive(false);
        GetComponent<UISprite>().spriteName = "34";
    }
    public void SetTab4()
    {
        GameManager.instance.MainAudio.PlayOneShot(GameManager.instance.musicEffects[0]);
        tab1.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab2.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab3.GetComponent<UISprite>().color = new Color(0.39f, 0.39f, 0.39f);
        tab4.GetComponent<UISprite>().color = Color.white;
        content_Tab1.SetActive(false);
        content_Tab2.SetActive(false);
        content_Tab3.SetActive(false);
        content_Tab4.SetActive(true);
        GetComponent<UISprite>().spriteName = "34";
    }
}
