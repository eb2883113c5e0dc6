/*
 * Copies the player's stats from GameManager.instance into the settings labels every frame, so the
 * panel always shows current values. Hunger, thirst and stamina are shown as current over maximum
 * times 100. The mate and pet cards show only when the lover has been saved as found, with the
 * pets also needing a matching level.
 */
using UnityEngine;

public class SettingMonitor : MonoBehaviour {
    public UILabel level;
    public UILabel health1;
    public UILabel health2;
    public UILabel hunger;
    public UILabel thirst;
    public UILabel stamina;
    public UILabel exp1;
    public UILabel exp2;
    public UILabel attack;
    public GameObject Mate_NA;
    public GameObject Pet1_NA;
    public GameObject Pet2_NA;
    public GameObject Mate;
    public GameObject Pet1;
    public GameObject Pet2;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        level.text = GameManager.instance.GetCurLevel().ToString();
        health1.text = GameManager.instance.cur_Life.ToString();
        health2.text = "/ " + GameManager.instance.s_Life.ToString();
        // Example: a cur_Hungry of 40 against an s_Hungry of 80 gives 50.
        hunger.text = (GameManager.instance.cur_Hungry / GameManager.instance.s_Hungry) * 100 + " %";
        thirst.text = (GameManager.instance.cur_Thirsty / GameManager.instance.s_Thirsty) * 100 + " %";
        stamina.text = (GameManager.instance.cur_Stamina / GameManager.instance.s_Stamina) * 100 + " %";
        exp1.text = GameManager.instance.cur_Exp.ToString();
        exp2.text = "/ " + GameManager.instance.s_Exp.ToString();
        attack.text = GameManager.instance.s_Damage.ToString();
        // The mate card appears only after Find_Lover has saved findlover = 1.
        if (PlayerPrefs.GetInt("findlover") == 1)
        {
            Mate.SetActive(true);
            Mate_NA.SetActive(false);
            // p_Damage is scaled against 6, so 3 fills half the bar.
            Mate.GetComponentInChildren<UISlider>().value = GameManager.instance.p_Damage / 6f;
            Mate.GetComponentInChildren<UILabel>().text = "ATTACK : " + GameManager.instance.p_Damage.ToString();
        }
        else {
            Mate_NA.SetActive(true);
            Mate.SetActive(false);
        }
        // Pet1 appears only while the level is exactly 5 and the lover has been found.
        if (GameManager.instance.GetCurLevel() == 5&& PlayerPrefs.GetInt("findlover") == 1)
        {
            Pet1.SetActive(true);
            Pet1_NA.SetActive(false);
            Pet1.GetComponentInChildren<UISlider>().value = GameManager.instance.p_Damage / 6f;
            Pet1.GetComponentInChildren<UILabel>().text = "ATTACK : " + GameManager.instance.p_Damage.ToString();
        }
        else
        {
            Pet1_NA.SetActive(true);
            Pet1.SetActive(false);
        }
        // Pet2 appears only while the level is exactly 20, and it shows the same p_Damage as the
        // other cards.
        if (GameManager.instance.GetCurLevel() == 20 && PlayerPrefs.GetInt("findlover") == 1)
        {
            Pet2.SetActive(true);
            Pet2_NA.SetActive(false);
            Pet2.GetComponentInChildren<UISlider>().value = GameManager.instance.p_Damage / 6f;
            Pet2.GetComponentInChildren<UILabel>().text = "ATTACK : " + GameManager.instance.p_Damage.ToString();
        }
        else
        {
            Pet2_NA.SetActive(true);
            Pet2.SetActive(false);
        }
    }
    
}
