/*
 * Runs the player's survival stats for a scene. It derives per-level maximums for life, experience
 * and damage, and drains thirst and hunger on a five-second tick. It regenerates life after a
 * quiet spell, levels the player up when experience fills, and plays a fade-and-respawn sequence
 * on death. Other scripts push changes through the public Set methods, and Update reads the
 * resulting values each frame to decide on level-ups and death. Level and current experience live
 * in PlayerPrefs and SetAtrributes reloads them, so each level-up writes prefs before calling it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so scripts whose Awake runs before this one find it unset.
	/// </summary>
	public static GameManager instance;
	public GameObject player;
	public float lastTime;
	private int cur_Level;
	
	//属性
	public int s_Life,s_Thirsty,s_Hungry,s_Stamina,s_Exp;
	/// <summary>
	/// Current values. The Set methods keep life, thirst, hunger and stamina between 0 and the
	/// matching s_ maximum, and cap experience at s_Exp.
	/// </summary>
	public float cur_Life,cur_Thirsty,cur_Hungry,cur_Stamina,cur_Exp;
	public int dead_Count,animals_Count,stags_Count;
	
	private UISlider slider_Life,slider_Thirsty,slider_Hungry,slider_Stamina,slider_Exp;
	private UILabel lable_Level;
	private  GameObject settingPlane;

	//生命Life
	private float timer_inLife = 0.1f;//每间隔秒
	private float timer_waitLife = 7f;//7秒后
	/// <summary>
	/// When true and life is below maximum, life regenerates. HippoEnemy clears it on each hit and
	/// sets it again once the player is beyond its tracking range.
	/// </summary>
	private bool inLife_Flag;
	
	public GameObject Pet ;

	//角色属性
	public int s_Damage,p_Damage;
	
	//属性结算
	private float timer_inReborn = 0.1f;//每间隔秒
	private float timer_waitReborn = 2f;//2秒后
	private bool restart;
	private bool die;
	private bool showMask;
	
	public GameObject deathMask;
	public GameObject mapCam;
	public GameObject joyStick;
	
	//特效
	public Transform levelUp_FX;//升级
	public Transform light_FX;
	
	public Transform lightPoint;
	public Transform hurtPoint;
	public Transform unlock_FX;
	public Transform hunt_FX;
	
	public AudioSource MainAudio;

	public AudioClip[] musicEffects;
	
	void Awake(){
        MainAudio = GameObject.FindGameObjectWithTag("MainCamera").transform.audio;
		instance = this;
		deathMask.SetActive(false);
		player = GameObject.FindGameObjectWithTag("Player");

		// These lookups use fixed hierarchy paths under the UI Root. If an object is renamed, Find
		// returns null and GetComponent throws here.
		slider_Life = GameObject.Find("UI Root/AtrriPlane/Life/Slider_Life").GetComponent<UISlider>();
		slider_Thirsty = GameObject.Find("UI Root/AtrriPlane/Thirsty/Slider_Thirsty").GetComponent<UISlider>();
		slider_Hungry = GameObject.Find("UI Root/AtrriPlane/Hungry/Slider_Hungry").GetComponent<UISlider>();
		slider_Stamina = GameObject.Find("UI Root/AtrriPlane/Stamina/Slider_Stamina").GetComponent<UISlider>();
		slider_Exp = GameObject.Find("UI Root/AtrriPlane/Exp/Slider_Exp").GetComponent<UISlider>();
		lable_Level = GameObject.Find("UI Root/AtrriPlane/Level/Label").GetComponent<UILabel>();
		settingPlane = GameObject.Find("UI Root/SettingPlane");

		settingPlane.SetActive(false);
	}

	void Start () {
		TaltetixFacade.Instance.CloseBanner();
		Time.timeScale = 1;
		lastTime = Time.time;

		// AddPet runs before SetAtrributes, which reads SnakePets to set pet damage. The level-up
		// block keeps the same order.
		player.GetComponent<InteractionManger>().AddPet();
		SetAtrributes();
		GainPet();
	}
	
	void Update () {
		// These counters are reread from PlayerPrefs every frame, so the fields mirror whatever
		// other code has stored. OnApplicationQuit writes them back.
		dead_Count = PlayerPrefs.GetInt("DeadCount",0);
		animals_Count = PlayerPrefs.GetInt("AniamlsCount",0);
		stags_Count = PlayerPrefs.GetInt("StagsCount",0);

		//角色升级 
		if(cur_Exp >= s_Exp && cur_Level <24)
		{
			MainAudio.PlayOneShot(musicEffects[1]);
			Instantiate(levelUp_FX,new Vector3(player.transform.position.x,player.transform.position.y+0.2f, player.transform.position.z),player.transform.rotation);
			GameObject light = (GameObject)Instantiate(light_FX.gameObject,Vector3.zero,Quaternion.identity);
			light.transform.parent= lightPoint;
			light.transform.localPosition = Vector3.zero;
			
			TaltetixFacade.Instance.ShowAd(AD_MODE.INTERSTITIAL,AD_POS.MIDDLE_BOTTOM);
			cur_Level ++;
			// Level is saved and curexp is zeroed before SetAtrributes because that method reloads
			// both from PlayerPrefs. If the order were reversed, the player would keep the old
			// level and a full bar.
			PlayerPrefs.SetInt("Level",cur_Level);
			PlayerPrefs.SetFloat("curexp",0);
			player.GetComponent<InteractionManger>().AddPet();
			SetAtrributes();
			GainPet();
		}

		//角色挂了
		if(showMask == true){

			restart = true;  //执行reborn

			TaltetixFacade.Instance.ShowAd(AD_MODE.INTERSTITIAL,AD_POS.MIDDLE_BOTTOM);
			joyStick.SetActive(false);
			mapCam.SetActive(false);
			deathMask.SetActive(true);//遮罩
			deathMask.GetComponent<UISprite>().alpha = 0;
			showMask = false;
		}
		//角色挂了 两秒后重生
		if(restart == true){
			// The mask fades in by 0.1 alpha every 0.1 seconds, reaching opaque in about one
			// second, then waits 2 seconds. The early returns skip the rest of Update, so
			// regeneration, thirst, hunger and the back key are frozen while this runs.
			if(deathMask.GetComponent<UISprite>().alpha < 1){
				timer_inReborn -= Time.deltaTime;
				if(timer_inReborn > 0){ // 限定时间间隔
					return;
				}
				deathMask.GetComponent<UISprite>().alpha += 0.1f;
				timer_inReborn = 0.1f; // 重置时间间隔
			}
			else{
				timer_waitReborn -= Time.deltaTime;
				if(timer_waitReborn > 0){ // 限定2秒后
					return;
				}
				// SetAtrributes refills life, thirst, hunger and stamina and resets the sliders,
				// which is what respawns the player. The player is then moved to a fixed point.
				SetAtrributes();
				player.transform.animation.Play("idleStandPoseAgressive",PlayMode.StopAll);
				player.transform.position = new Vector3(393f,75f,393f);
				deathMask.SetActive(false);
				joyStick.SetActive(true);
				mapCam.SetActive(true);
				restart = false;
				die = false;
				timer_waitReborn = 2f;
			}
		}

		//endless life
		if(cur_Life < s_Life){
			if(inLife_Flag == true){

				timer_waitLife -= Time.deltaTime;
				if(timer_waitLife <= 0){ // 限定7秒后
					timer_inLife -= Time.deltaTime;
					if(timer_inLife <= 0){ // 限定时间间隔
						SetLife(-(int)(s_Life*0.01f));
						timer_inLife = 0.1f; // 重置时间间隔
					}
				}

			}
		}
		else{
			inLife_Flag = true;
			timer_waitLife = 7f; // 重置7秒后
		}

		//thirsty and hungry
		if(Time.time > lastTime+ 5){
			lastTime = Time.time;
			SetThirsty(s_Thirsty*0.01f);
			SetHungry(s_Hungry*0.01f);

			//life reduce, on the same 5 s tick
			if(cur_Thirsty == 0){
				SetLife(10);
			}
			if(cur_Hungry == 0){
				SetLife(10);
			}
		}
		// The die flag in GameOver makes this fire once per death, even though cur_Life stays at
		// zero until the respawn.
		if(cur_Life == 0){
			GameOver();
		}
		//android back key
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)){
			TaltetixFacade.Instance.OnQuit();
		}
	}

	private void GameOver(){
		if(die == false){
			player.transform.animation.Play("death");
			die = true;
			showMask = true;

			PlayerPrefs.SetInt("DeadCount",PlayerPrefs.GetInt("DeadCount")+1);
		}
	}
	
	//属性
	private void SetAtrributes(){
		// Level defaults to 1. The maximums grow linearly: at level 1, life is 150 and a level-up
		// needs 1000 experience; at level 24 they are 840 and 9625.
		cur_Level = PlayerPrefs.GetInt("Level",1);
		lable_Level.text = cur_Level.ToString () ;
		s_Life = 30*cur_Level+120; 		//150---840  
		s_Exp =375*cur_Level+625;   //设置升级经验 1000---9625
		s_Thirsty = s_Hungry = s_Stamina = 1000;
		cur_Exp = PlayerPrefs.GetFloat("curexp");

		//角色伤害随角色的等级上升
		if(cur_Level%2 == 0){
			s_Damage = cur_Level/2+1;
			player.GetComponent<InteractionManger> ().SetSnakeDamage (s_Damage);
		}
		else {
			s_Damage = (cur_Level+1)/2+1;
			player.GetComponent<InteractionManger> ().SetSnakeDamage (s_Damage);
		}

		//角色小蛇伤害随角色的等级上升
		if (player.GetComponent<InteractionManger> ().SnakePets.Length > 0) {
			// Pet damage is ceil(level/6)+1: level 6 gives 6/6+1 = 2, and level 7 gives
			// (6-1+7)/6+1 = 3. It is applied only when the pet array is non-empty.
			if(cur_Level%6 == 0){
				p_Damage = cur_Level/6+1;
				foreach(GameObject snake in player.GetComponent<InteractionManger> ().SnakePets){
					snake.GetComponent<SnakePet>().SetPetDamage (p_Damage);
					
				}
			}
			else {
				p_Damage = (6-cur_Level%6+cur_Level)/6+1;
				foreach(GameObject snake in player.GetComponent<InteractionManger> ().SnakePets){
					snake.GetComponent<SnakePet>().SetPetDamage (p_Damage);
					
				}			
			}
		}


		// Thirst and hunger start half full, matching the 0.5 slider values below, while life and
		// stamina start full.
		cur_Life = s_Life;
		cur_Thirsty = s_Thirsty/2;
		cur_Hungry =s_Hungry/2;
		cur_Stamina = s_Stamina;

		slider_Life.value = 1;
		slider_Thirsty.value = 0.5f;
		slider_Hungry.value = 0.5f;
		slider_Stamina.value = 1;
		slider_Exp.value =0;
	}

	/// <summary>
	/// Positive values are damage and spawn the blood effect under hurtPoint; negative values heal.
	/// The result is clamped to 0..s_Life before the slider shows the ratio.
	/// </summary>
	public void SetLife(int  life){
		if(life > 0)
		{
			GameObject blood = (GameObject)Instantiate(hunt_FX.gameObject,Vector3.zero,Quaternion.identity);
			blood.transform.parent = hurtPoint;
			blood.transform.localPosition = Vector3.zero;
		}

		cur_Life -= life;
		if(cur_Life <=0){
			cur_Life = 0;

		}
		if(cur_Life > s_Life){
			cur_Life = s_Life;
		}
		slider_Life.value = cur_Life/s_Life;
	}
	/// <summary>
	/// Works like SetLife without the effect: the argument is subtracted, so a positive value
	/// drains and a negative one refills, and the result is clamped to 0..maximum. SetHungry and
	/// SetStamina follow the same pattern.
	/// </summary>
	public void SetThirsty(float thirsty){
		cur_Thirsty -= thirsty;
		if(cur_Thirsty <=0){
			cur_Thirsty = 0;
		}
		if(cur_Thirsty > s_Thirsty){
			cur_Thirsty = s_Thirsty;
		}
		slider_Thirsty.value = cur_Thirsty/s_Thirsty;
	}
	public void SetHungry(float hungry){
		cur_Hungry -= hungry;
		if(cur_Hungry <=0){
			cur_Hungry = 0;
		}
		if(cur_Hungry > s_Hungry){
			cur_Hungry = s_Hungry;
		}
		slider_Hungry.value = cur_Hungry/s_Hungry;
	}
	public void SetStamina(float stamina){
		cur_Stamina -= stamina;
		if(cur_Stamina <=0){
			cur_Stamina = 0;
		}
		if(cur_Stamina > s_Stamina){
			cur_Stamina = s_Stamina;
		}
		slider_Stamina.value = cur_Stamina /s_Stamina;
	}
	/// <summary>
	/// Adds experience capped at s_Exp and saves it at once, so a level-up or respawn reloads the
	/// latest value.
	/// </summary>
	public void SetExp(int exp){
		cur_Exp += exp;
		if(cur_Exp >=s_Exp){
			cur_Exp = s_Exp;
		}
		slider_Exp.value = cur_Exp /s_Exp;
		PlayerPrefs.SetFloat("curexp",cur_Exp);
	}
	public void SetInLifeFlag(bool sig){
		inLife_Flag = sig;
	}

	public int GetCurLevel(){
		return cur_Level;
	}

	//捕获小宠物
	private void GainPet(){
		// Plays a sound on every call. The pet is spawned, its slot icon changed and its unlock
		// flag saved only at level 5 or 20, and only when "findlover" is 1.
		MainAudio.PlayOneShot(musicEffects[2]);
		if(cur_Level == 5 && PlayerPrefs.GetInt("findlover") == 1){
			Instantiate(Pet,player.transform.position,Quaternion.identity);

			GameObject.Find("UI Root/Pets/pet1").GetComponent<UISprite>().spriteName= "25";
			//playa a effect
			GameObject unlock = (GameObject)Instantiate(unlock_FX.gameObject,Vector3.zero,Quaternion.identity);
			unlock.transform.parent = GameObject.Find("UI Root/Pets/pet1").transform;
			unlock.transform.localPosition= Vector3.zero;
			PlayerPrefs.SetInt("pet1",1);
		}
		if(cur_Level == 20 && PlayerPrefs.GetInt("findlover") == 1){
			Instantiate(Pet,player.transform.position,Quaternion.identity);
			
			GameObject.Find("UI Root/Pets/pet2").GetComponent<UISprite>().spriteName= "25";
			//playa a effect
			GameObject unlock = (GameObject)Instantiate(unlock_FX.gameObject,Vector3.zero,Quaternion.identity);
			unlock.transform.parent = GameObject.Find("UI Root/Pets/pet2").transform;
			unlock.transform.localPosition= Vector3.zero;
			PlayerPrefs.SetInt("pet2",1);
		}
	}

	//玩家退出随存储玩家经验等属性
	void OnApplicationQuit(){
		// Writes back the counters, which hold the values last read from PlayerPrefs in Update.
		PlayerPrefs.SetFloat("curexp",cur_Exp);
		PlayerPrefs.SetInt("DeadCount",dead_Count);
		PlayerPrefs.SetInt("AniamlsCount",animals_Count);
		PlayerPrefs.SetInt("StagsCount",stags_Count);
	}

	//panel
	//GUI按钮控制设置面板按钮是否被按下
	public void OnSettingOpen(){
		MainAudio.PlayOneShot(musicEffects[0]);
		// Toggles the panel by its active state and swaps the button sprite. SetDefault runs each
		// time the panel opens.
		if(settingPlane.activeInHierarchy == false){
			GameObject.Find("UI Root/AtrriPlane/Setting").GetComponent<UISprite>().spriteName= "28";
			settingPlane.SetActive(true);
			settingPlane.GetComponent<SettingControl>().SetDefault();
		}
		else{
			GameObject.Find("UI Root/AtrriPlane/Setting").GetComponent<UISprite>().spriteName= "27";
			settingPlane.SetActive(false);
		}
	}
	/***pause功能**/
	public void OnPausePress(){
		MainAudio.PlayOneShot(musicEffects[0]);
		// Pause toggles timeScale between 1 and 0. Any value other than 1 counts as paused and
		// resumes to 1.
		if(Time.timeScale == 1){
			GameObject.Find("UI Root/Pause").GetComponent<UISprite>().spriteName= "38";
			TaltetixFacade.Instance.ShowAd(AD_MODE.INTERSTITIAL,AD_POS.MIDDLE_MIDDLE);
			Time.timeScale = 0;
		}
		else{
			GameObject.Find("UI Root/Pause").GetComponent<UISprite>().spriteName= "37";
			Time.timeScale = 1;
		}
	}
	/***gift功能**/
	public void OnGiftPress(){
		MainAudio.PlayOneShot(musicEffects[0]);

		TaltetixFacade.Instance.GotoGooglePlay();

	}

}
