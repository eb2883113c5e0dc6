/*
 * Drives the player snake's controls: a two-speed joystick toggle with stamina cost and recovery,
 * two bite skills with cooldown overlays, eating carcasses, drinking water, and linking up with
 * the lover pet. Start caches the UI objects by scene path and hides the prompt panels. Trigger
 * and collision callbacks show those prompts, and UI button handlers start the actions. Update
 * runs the stamina, hunger and thirst timers against GameManager.instance, while FixedUpdate
 * advances the cooldown fills and the eat progress. The bite handlers, LockOthers and UnLockOthers
 * share the Bite_Btns and CDs arrays and coordinate through the cooldown flags.
 */
using UnityEngine;

public class InteractionManger : MonoBehaviour {
	/// <summary>
	/// Skill indices into Bite_Btns and CDs, and the values passed to LockOthers and UnLockOthers.
	/// Update passes -1 to UnLockOthers so that no skill is skipped.
	/// </summary>
	private const int NORMAL = 0;
	private const int VENOM = 1;
	private const int DIZZY = 2;
	private const int HYPNOSIS = 3;

	/// <summary>
	/// These are the two values ChangeSpeed writes into joystick.speed.y, and Update compares
	/// speed.y with them exactly to tell sprinting from crawling.
	/// </summary>
	public int lowSpeed = 2;
	public int highSpeed = 20;
	public LayerMask bite_layer;		//bite 吃肉的layer
	public GameObject[] SnakePets;		//宠物群體 

	private EasyJoystick joystick;
	private UISprite speed_Btn;
	private bool flag_normBite_cd;
	private bool flag_venomBite_cd;
	private bool flag_dizzyBite_cd;
	private bool flag_hypnoBite_cd;
	/// <summary>
	/// Both arrays have four slots, but Start fills only indices 0 and 1, and every loop over them
	/// stops at 2.
	/// </summary>
	private Transform[] CDs;
	private UISprite[] Bite_Btns;
	private GameObject eat_DeadBody;
	private GameObject drink;
	private GameObject FindLover;
	private UISlider slider_eat;
	/// <summary>
	/// eat_cd fills the eat slider while the button is held, and eat_decd drains it after release.
	/// drink_cd runs the drink button's cooldown.
	/// </summary>
	private bool eat_cd=false;
	private bool eat_decd=false;
	private bool drink_cd=false;
	private Collider contact_dead;

	//sound
	private AudioSource MainAudio;
	public AudioClip[] musicEffects;

	//checl all CD
	bool lockAllBtns;

	//体力消耗计时器
	private float timer_deSta = 0.1f;
	/// <summary>
	/// timer_deSta is the 0.1 s tick shared by the sprint cost and the recovery. timer_inSta is the
	/// 3 s wait at low speed before recovery begins.
	/// </summary>
	private float timer_inSta = 3f;
	private bool eat_Flag;
	//飽足感消耗計時器
	private float timer_deHungry=0.1f;
	/// <summary>
	/// After a meal, hunger waits timer_waitHungry and then works through amount_inHungry, which is
	/// 15% of s_Hungry.
	/// </summary>
	private float timer_waitHungry=2f;
	private bool drink_Flag;
	private bool drink_inFlag;
	private float amount_inHungry;
	//解渴感消耗計時器
	private float timer_deThirst=0.1f;
	private float timer_waitThirst=2f;
	private float amount_inThirst;

	//敵人資訊UI
	private GameObject EnemyLife;
	/// <summary>
	/// Set through SetSnakeDamage and passed by NormalBite to ApplyDamage.
	/// </summary>
	private int s_Damage;

	//特效
	public Transform venom_FX;		//毒液特效
	public Transform venomPoint;	//毒牙位置
	public Transform unlock_FX;		//解锁特效
	public Transform love_FX;		//搜尋到情人特效 conect

	// Use this for initialization
	void Start () {
		//Audio
		MainAudio = GameManager.instance.MainAudio;
		//其他
		EnemyLife = GameObject.Find ("UI Root/EnemyLife");
		// Stays hidden until ShowEnemyInfo shows it on the first hit.
		EnemyLife.SetActive (false);
		animation["crawl"].speed = 0.3f;
		joystick = GameObject.Find ("Move_Turn_Joystick").GetComponent<EasyJoystick>();	//joystick
		speed_Btn = GameObject.Find ("UI Root/SpeedCtrl_Btn").GetComponent<UISprite> ();	//speedBtn
		// This is the same sprite ChangeSpeed sets when it switches to lowSpeed.
		speed_Btn.spriteName="14";

		//設置BTN
		CDs = new Transform[4];
		Bite_Btns = new UISprite[4];
		Bite_Btns [0] = GameObject.Find ("UI Root/Bite_Btn").GetComponent<UISprite> ();			//normal btn
		Bite_Btns [1] = GameObject.Find ("UI Root/VenomBite_Btn").GetComponent<UISprite> ();		//venom btn
		CDs [0] = GameObject.Find ("UI Root/Bite_Btn/CD").transform;
		CDs [1] = GameObject.Find ("UI Root/VenomBite_Btn/CD").transform;

		//設置寵物群
		SnakePets = GameObject.FindGameObjectsWithTag("SnakePets");

		//設置吃食物
		eat_DeadBody = GameObject.Find ("UI Root/Eat");
		slider_eat = GameObject.Find ("UI Root/Eat/Slider_Eat").GetComponent<UISlider> ();
		slider_eat.value = 0f;
		// The Eat, Drink and FindLover prompts start hidden, and the trigger and collision
		// callbacks show them.
		eat_DeadBody.SetActive (false);
		//設置喝水
		drink = GameObject.Find ("UI Root/Drink");
		drink.SetActive (false);
		//check level
		FindLover = GameObject.Find ("UI Root/FindLover");
		FindLover.SetActive (false);
		
		//每秒飽足與解渴的減少量
		amount_inHungry = GameManager.instance.s_Hungry * 0.15f;
		amount_inThirst = GameManager.instance.s_Thirsty * 0.15f;

		//check level 
		if (PlayerPrefs.GetInt ("findlover") == 1) {
			Find_Lover ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		//check all stamina down
		//鎖按鈕
		if (GameManager.instance.cur_Stamina <= 0) {
			//lock all btn
			for (int n=0; n<2; n++) {
				// While stamina is at or below zero, both bite buttons lose their colliders and
				// cannot be pressed.
				Bite_Btns [n].GetComponent<BoxCollider> ().enabled = false; 
			}
			lockAllBtns=true;
			
		} else if (lockAllBtns) {
			//unLock all btn whose cd is over (-1: no skill is skipped)
			UnLockOthers(-1);
			// Buttons whose cooldown overlay is still showing stay locked until FixedUpdate
			// finishes their cooldown.
			lockAllBtns=false;
		}
		//快速移動消耗體力
		if (joystick.speed.y==highSpeed && GameManager.instance.cur_Stamina>0) {
				// While sprinting, 1% of s_Stamina goes to SetStamina every 0.1 s. The recovery
				// branch passes -2%, so the sign picks the direction.
				timer_deSta-=Time.deltaTime;
				if(timer_deSta<=0){
					GameManager.instance.SetStamina(GameManager.instance.s_Stamina*0.01f);
					timer_deSta=0.1f;
				}
		} else if (joystick.speed.y==lowSpeed && GameManager.instance.cur_Stamina!=GameManager.instance.s_Stamina) {
			// Recovery starts only after 3 s at low speed, and then ticks every 0.1 s.
			timer_inSta-=Time.deltaTime;
			if(timer_inSta<=0){
				timer_deSta-=Time.deltaTime;
				if(timer_deSta<=0){
					GameManager.instance.SetStamina(-GameManager.instance.s_Stamina*0.02f);
					timer_deSta=0.1f;
				}
			}
		} else if (GameManager.instance.cur_Stamina==0 && joystick.speed.y==highSpeed) {
			// When stamina is exactly 0 while sprinting, the snake drops back to low speed.
			ChangeSpeed();
		} else if (GameManager.instance.cur_Stamina==GameManager.instance.s_Stamina) {
			// When stamina is full, the wait is reset so that the next recovery also starts after
			// 3 s.
			timer_inSta=3f;
		}
		//快速移動結束
	
		//eat weight down
		if (eat_Flag) {
			GameManager.instance.lastTime = Time.time;
			//計時器
			timer_waitHungry-=Time.deltaTime;
			// After the 2 s wait, each 0.1 s tick removes 1.5% of s_Hungry until the 15% budget is
			// used. For example, with s_Hungry = 100 that is about ten ticks of 1.5. The budget is
			// then refilled and the flag cleared.
			if(timer_waitHungry<=0){
				timer_deHungry-=Time.deltaTime;
				if(timer_deHungry<=0){
					//飽足感降低
					if(amount_inHungry>0){
						GameManager.instance.SetHungry(-GameManager.instance.s_Hungry*0.015f);	//每次降低Max的0.015
						amount_inHungry-=GameManager.instance.s_Hungry*0.015f;					//需降低的飽足度(Max*0.15)
						timer_deHungry=0.1f;
					}else{
						//重置
						amount_inHungry = GameManager.instance.s_Hungry * 0.15f;
						eat_Flag=false;
					}
				}
			}
		}else if(amount_inHungry==GameManager.instance.s_Hungry*0.15f){
		timer_waitHungry=2f;
		}

		//drink weight down
		if (drink_inFlag) {
			GameManager.instance.lastTime = Time.time;
			//計時器
			timer_waitThirst-=Time.deltaTime;
			// These returns end Update. Any code added after this block would be skipped while the
			// wait or tick is running.
			if(timer_waitThirst>0){return;}
			timer_deThirst-=Time.deltaTime;
			if(timer_deThirst>0){return;}
			
			//解渴感降低
			if(amount_inThirst>0){
				GameManager.instance.SetThirsty(-GameManager.instance.s_Thirsty*0.015f);	//每次降低Max的0.015
				amount_inThirst-=GameManager.instance.s_Thirsty*0.015f;					//需降低的解渴度(Max*0.15)
				timer_deThirst=0.1f;
			}else{
			//重置
			amount_inThirst = GameManager.instance.s_Thirsty * 0.15f;
			drink_inFlag=false;
			}
		}else if(amount_inThirst==GameManager.instance.s_Thirsty*0.15f){
		timer_waitThirst=2f;
		}	
	}

	//沒有其它動作後 切換為idle
	void FixedUpdate(){
		// When no clip is playing, for example after a bite ends, the snake falls back to the
		// aggressive idle pose.
		if (!animation.isPlaying) {
			animation.CrossFade ("idleStandPoseAgressive");
		}
			//攻击btn - cd
			if (flag_normBite_cd) {
				// The fill drops 0.05 per fixed step, so the normal bite cools down in 20 steps.
				// Then the other button is freed, the overlay reset and hidden, and its own button
				// re-enabled.
				CDs [0].GetComponent<UISprite> ().fillAmount -= 0.05f;
				if (CDs [0].GetComponent<UISprite> ().fillAmount <= 0) {
					//反鎖定
					UnLockOthers (NORMAL);
					CDs [0].GetComponent<UISprite> ().fillAmount = 1;	//圖表歸零
					CDs [0].GetComponent<UISprite> ().enabled = false;	//關閉
					Bite_Btns [0].gameObject.GetComponent<BoxCollider> ().enabled = true;
					flag_normBite_cd = false;
				}
			}
			//毒液btn - cd
			if (flag_venomBite_cd) {
				// At 0.005 per step the venom cooldown takes 200 steps. After about 20 steps the
				// fill is below 0.9 and the other button is freed, while the venom button stays
				// locked until the fill reaches zero.
				CDs [1].GetComponent<UISprite> ().fillAmount -= 0.005f;
			if(CDs [1].GetComponent<UISprite> ().fillAmount<0.9f){
			//反鎖定
			UnLockOthers(VENOM);
			}
				if (CDs [1].GetComponent<UISprite> ().fillAmount <= 0) {
					CDs [1].GetComponent<UISprite> ().fillAmount = 1;	//圖表歸零
					CDs [1].GetComponent<UISprite> ().enabled = false;	//關閉
					Bite_Btns [1].gameObject.GetComponent<BoxCollider> ().enabled = true;
					flag_venomBite_cd = false;
				}
			}
		//drink - cd
		if (drink_cd) {
			// The drink overlay is looked up by path on every step and empties in 200 steps.
			UISprite drinkCD = GameObject.Find ("UI Root/Drink/CD").GetComponent<UISprite> ();
			drinkCD.fillAmount -= 0.005f;
			if (drinkCD.fillAmount <= 0) {
				drinkCD.fillAmount = 1;	//圖表歸零
				drinkCD.enabled = false;	//關閉
				//開啟按鈕
				drink.GetComponent<BoxCollider>().enabled = true;
				//計時器
				drink_cd=false;
			}
		}
		//eat - cd
		if (eat_cd) {
			// Holding the button for 100 fixed steps fills the slider. After release it drains at
			// the same rate, so progress carries over to the next press.
			slider_eat.value +=0.01f;
			if(slider_eat.value>=1f){
				MainAudio.PlayOneShot(musicEffects [2]);
				eat_cd=false;
				slider_eat.value =0f;
				eat_DeadBody.SetActive(false);
				// contact_dead is the carcass last entered or exited.
				Destroy(contact_dead.gameObject);
				// A finished meal passes 150 to SetExp and sets eat_Flag, which starts the hunger
				// timer in Update.
				GameManager.instance.SetExp(150);
				eat_Flag=true;
			}
		}
		if (eat_decd) {
			slider_eat.value -=0.01f;
			if(slider_eat.value<=0f){
				eat_decd=false;
			}
		}
	}
	//可客制化
	//改變速度
	public void ChangeSpeed(){
		// Toggles between the two speeds. The crawl clip plays three times faster at high speed
		// (0.3 to 0.9), and the button sprite changes to match.
		if (joystick.speed.y == highSpeed) {
			animation ["crawl"].speed = 0.3f;
			joystick.speed.y = lowSpeed;
			speed_Btn.spriteName="14";
		} else {
			animation ["crawl"].speed = 0.9f;
			joystick.speed.y = highSpeed;
			speed_Btn.spriteName="21";
		}
	}
	//[攻擊鈕]-可客制化
	public void NormalBite(){
		//play sound
		MainAudio.PlayOneShot (musicEffects [1]);
		//reset stamina
		timer_deSta=-1f;
		timer_inSta=3f;
		GameManager.instance.SetStamina(GameManager.instance.s_Stamina*0.02f);
		Bite ();
		//lock按鈕 & 啟動冷卻時間
		LockOthers (NORMAL);
		flag_normBite_cd = true;
		//射線測試 - 開始
		//檢查是否有打到
		RaycastHit hit;
		// The ray goes 10 units along the snake's forward direction against bite_layer. Any object
		// it hits must carry AnimalStatus, and every pet is sent toward the hit transform.
		bool isCollider= Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 10f,bite_layer);
		if (isCollider) {
			//轉動動畫
			ShowEnemyInfo(hit);
			//打到其物件
			hit.collider.gameObject.GetComponent<AnimalStatus>().ApplyDamage(s_Damage,NORMAL);
			//寵物衝上指定位置
			foreach(GameObject SnakePet in SnakePets){
				SnakePet.transform.GetComponent<global::SnakePet>().SetHuntPosition(hit.collider.transform);
			}
		}
	}
	//[毒液攻擊]-可客制化
	public void VenomBite(){
		Debug.Log ("111");
		//play sound
		MainAudio.PlayOneShot (musicEffects [0]);
		//毒液特效
		Instantiate(venom_FX, venomPoint.position, venomPoint.rotation);
		//reset stamina
		timer_deSta=-1f;
		timer_inSta=3f;
		GameManager.instance.SetStamina(GameManager.instance.s_Stamina*0.02f);
		//攻擊
		joystick.XAxisTransform =null;
		joystick.YAxisTransform =null;
		animation.Stop ();
		animation.Play ("biteStandPoseNormal",PlayMode.StopAll);
		//lock按鈕 & 啟動冷卻時間
		LockOthers (VENOM);
		flag_venomBite_cd = true;
		//射線測試 - 開始
		//檢查是否有打到
		RaycastHit hit;
		bool isCollider= Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 5f,bite_layer);
		if (isCollider) {
			//轉動動畫
			ShowEnemyInfo(hit);
			//打到其物件
			hit.collider.gameObject.GetComponent<AnimalStatus>().ApplyDamage_Venom(NORMAL);
			//寵物衝上指定位置
			foreach(GameObject SnakePet in SnakePets){
				SnakePet.transform.GetComponent<global::SnakePet>().SetHuntPosition(hit.collider.transform);
			}
		}
	}
	//[實現功能]-攻擊
	private void Bite(){
		// The bite clip depends on what is playing. If neither idle nor crawl is playing, the axes
		// are still cleared but no bite clip starts.
		joystick.XAxisTransform =null;
		joystick.YAxisTransform =null;
		if (animation.IsPlaying ("idleStandPoseAgressive")) {
			animation.Stop ();
			animation.Play ("biteStandPoseAgressive",PlayMode.StopAll);
		} else if (animation.IsPlaying ("crawl")) {
			animation.Stop ();
			animation.Play ("biteFloor",PlayMode.StopAll);
		}
	}
	//[技能選定]-鎖住其他按鈕冷卻時間
	private void LockOthers(int activedSkill){
		//clear other cd
		CDs [activedSkill].GetComponent<UISprite> ().enabled = true;
		for (int n=0; n<2; n++) {
			Bite_Btns [n].GetComponent<BoxCollider> ().enabled = false;
		}
	}
	//[技能冷卻完畢]-解鎖按鈕覆蓋
	private void UnLockOthers(int activedSkill){
		// Example: venom below 0.9 calls UnLockOthers(1). Button 0 is re-enabled if its overlay is
		// hidden, and button 1 is skipped.
		for (int n=0; n<2; n++) {
			if(n!=activedSkill && CDs[n].GetComponent<UISprite>().enabled!=true){
				Bite_Btns [n].GetComponent<BoxCollider> ().enabled = true;
			}
		}
	}
	//[巔峰]-更新蛇池->吃掉戀人之獸解決
	public void AddPet(){
		// Searches the tag again so that pets enabled later also receive hunt targets.
		SnakePets = GameObject.FindGameObjectsWithTag("SnakePets");
	}
	
	//碰撞效果-離其近
	void OnTriggerEnter(Collider other) { 
		// Only a carcass is recorded as the last contact, so eating never destroys another trigger.
		if(other.gameObject.tag=="DeadBody"){contact_dead = other; eat_DeadBody.SetActive(true);}
		if (other.gameObject.tag == "SnakePets") {FindLover.SetActive(true);}
	}
	//碰撞效果-離其遠
	void OnTriggerExit(Collider other) { 
		// Exiting also records contact_dead, so it ends up holding the last carcass touched either
		// way.
		if(other.gameObject.tag=="DeadBody"){contact_dead = other; eat_DeadBody.SetActive(false);}
		if (other.gameObject.tag == "SnakePets") {FindLover.SetActive(false);}
	}
	/// <summary>
	/// 碰撞有點失敗的阿Q
	/// </summary>
	/// <param name="collision">Collision.</param>
	void OnCollisionEnter(Collision collision) {
		// The drink prompt shows only while the snake is touching a Water collider.
		if(collision.gameObject.tag=="Water"){drink.SetActive(true);}
	}
	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.tag=="Water"){drink.SetActive(false);}
	}
	///<Summary>
	///Button effect
	///</Summary>
	public void Drink_Water(){
		MainAudio.PlayOneShot (musicEffects [2]);
		// drink_cd runs the button's cooldown in FixedUpdate, and drink_inFlag starts the thirst
		// timer in Update.
		drink_cd = true;																	//cd狀態
		GameObject.Find ("UI Root/Drink/CD").GetComponent<UISprite> ().enabled = true;		//CD圖像
		drink.GetComponent<BoxCollider>().enabled = false;									//關閉按鈕
		drink_inFlag=true;																	//喝水中	
	}
	///<Summary>
	///Button effect
	///</Summary>
	public void Eat_Dead(){
		if (joystick.speed.y==highSpeed) {ChangeSpeed();}			//如果速度太快則進行減速
		eat_cd = true;												//cd狀態
		eat_decd = false;											//dec還原
	}
	/// <summary>
	/// Releasing does not reset the slider, so pressing again resumes from the current value.
	/// </summary>
	public void Eat_DeadRelease(){
		eat_cd = false;
		eat_decd = true;
	}
	///<Summary>
	///顯示受攻擊者之資訊
	///</Summary>
	///<param name="info">RaycastHit info</param>
	public void ShowEnemyInfo(RaycastHit info){
		// The health bar shows hp over life, with hp cast to float; for example, 30/120 gives
		// 0.25. The label shows the name of deadbody[0].
		EnemyLife.SetActive (true);
		//血條
		EnemyLife.GetComponentInChildren<UISlider> ().value= (float)info.collider.gameObject.GetComponentInChildren<AnimalStatus> ().hp/info.collider.gameObject.GetComponentInChildren<EnemyStaLife> ().life;
		//名稱
		EnemyLife.GetComponentInChildren<UILabel> ().text= info.collider.gameObject.GetComponent<AnimalStatus> ().deadbody[0].name;
	}
	public void SetSnakeDamage(int damage){
		s_Damage = damage;
	}
	public int GetSnakeDamage(){
		return s_Damage;
	}
	/// <summary>
	/// Also called from Start when the saved flag is set, so each load restores the lover, the icon
	/// and the effect.
	/// </summary>
	public void Find_Lover(){
		//instantiate
		Instantiate(love_FX, GameObject.Find("PetLover").transform.position, Quaternion.identity);
		//play sound
		MainAudio.PlayOneShot (musicEffects [2]);
		//add container to player
		GameObject Lover=GameObject.FindGameObjectWithTag("SnakePets");
		// The first object tagged SnakePets is taken as the lover: its BoxCollider is turned off
		// and its SnakePet behaviour turned on.
		Lover.GetComponent<BoxCollider>().enabled=false;			//关闭
		Lover.GetComponent<SnakePet>().enabled=true;				//开启
		FindLover.SetActive (false);
		// Runs after enabling the lover, so the refreshed list includes it for later hunt targets.
		this.AddPet ();
		GameObject.Find ("UI Root/Pets/lover").GetComponent<UISprite> ().spriteName="25";
		//add unlock_FX
		GameObject unlock = (GameObject)Instantiate(unlock_FX.gameObject,Vector3.zero,Quaternion.identity);
		unlock.transform.parent=GameObject.Find ("UI Root/Pets/lover").transform;
		unlock.transform.localPosition =Vector3.zero;
		//removePet
		Destroy (GameObject.Find ("PetLover/LoverSign"));
		//change level
		PlayerPrefs.SetInt ("findlover" ,1);
	}
}
