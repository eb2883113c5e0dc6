using UnityEngine;

public class RabbitEnemy : MonoBehaviour 
{	
	//状态
	/// <summary>
	/// 走路状态
	/// </summary>
	public const int WALK = 1;
	/// <summary>
	/// 追击状态
	/// </summary>
	public const int RUN = 2;
	/// <summary>
	/// 爪攻击状态
	/// </summary>
	public const int CLAWSATTACK = 3;
	/// <summary>
	/// 跳子攻击状态
	/// </summary>
	public const int JUMPATTACK = 4;
	/// <summary>
	/// 撕咬攻击状态
	/// </summary>
	public const int BITE = 5;
	/// <summary>
	/// 被打中状态
	/// </summary>
	public const int GETHIT = 6;
	/// <summary>
	/// 等待状态
	/// </summary>
	public const int IDLE = 7;
	/// <summary>
	/// 攻击等待状态
	/// </summary>
	public const int ATTACKIDLE = 8;
	/// <summary>
	/// 后退状态
	/// </summary>
	public const int RUNBACK = 9;
	//走路速度
	private int runTime;
	//动作速度等级
	private int rand;
	public Transform Myself;
	private string action = "litteMove";
	public AudioClip[] footstepSound;
	//目标位置
	public Vector3 targetPosition;
	//设置速度初值
	public float Speed = 3;
	//思考间隔
	public int timethink=0;
	//攻击间隔
	public int attack_cd = 0;
	//停留间隔
	public int idle_cd = 0;
	//当前攻击范围
	public float AttackDis = 8;
	//攻击最小距离
	public float AttackMinDis = 5;
	//开始跟踪范围
	public float TrackDis = 30;
	//伤害值
	public int damage = 24;
	
	private int state = RabbitEnemy.WALK;
	private bool letgo = false;
	
	/// <summary>
	/// Shared by all rabbits, so the player is only looked up once, by whichever rabbit starts
	/// first.
	/// </summary>
	private static Transform player = null;
	// Use this for initialization
	void Start () 
	{
		//找到角色，一个角色可能会有很多敌人，设为static优化性能
		if(player == null)
		{
			player = GameObject.Find("Player").transform;
		}
		//开始动作为走动
		Myself.animation.CrossFade("litteMove",0.3f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//常时播放指定动作
		Myself.animation.CrossFade(action,0.2f);
		Vector3 point = player.position;
		//距离
		float dis = Vector3.Distance(point,transform.position);
		//AI逻辑
		//规划近开始攻击范围
		if(dis < AttackDis && dis > AttackMinDis)
		{
			if(state!=ATTACKIDLE && state != CLAWSATTACK && state !=JUMPATTACK && state != BITE)
			{
				// About 10 frames of waiting before the first attack.
				attack_cd = 10;
				SetState(ATTACKIDLE);
			}
			
		}
		else if(dis < AttackMinDis)
		{
			//小于该值后退
			SetState(RUNBACK);
		}
		else if(dis < TrackDis && dis > AttackDis)
		{
			//仍然可以被攻击到
			SetState(RUN);
		}
		else if(dis > TrackDis)
		{
			//走动, once an idle pause has run out its idle_cd
			if(state != IDLE)
				SetState(WALK);
			// letgo is set after the rabbit deals damage; leaving tracking range gives the life
			// flag back to GameManager.
			if(letgo)
			{
				GameManager.instance.SetInLifeFlag(true);
				letgo = false;
			}
		}
		
		//根据状态判断运动相应
		switch(state)
		{
		case WALK:
			//在走动的时候目标是不确定的。
			if(timethink <= 0)
			{
				if(GameObject.Find("Spawner/RabbitSpawner"))
				{
					targetPosition = GameObject.Find("Spawner/RabbitSpawner").transform.position + new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
				}
				else
				{
					targetPosition = transform.position + new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
				}
				// Counts are in frames, so wander and idle times depend on frame rate.
				timethink = Random.Range(100,500);
				idle_cd = Random.Range(100,150);
				SetState(IDLE);
			}
			else
			{
				timethink--;
			}
			break;
		case RUN:
			//目标始终指向角色
			targetPosition = point;
			break;
		case CLAWSATTACK:
		case JUMPATTACK:
		case BITE:
			targetPosition = point;
			// Damage is applied once the attack animation is 90% done, within 90% to 110% of
			// damage, for example 21 to 26 when damage is 24.
			if(dis <= AttackDis && Myself.animation[action].normalizedTime >= 0.9f)
			{
				//攻击
				rand = Random.Range(3,6);
				//损血
				GameManager.instance.SetLife(Random.Range((int)(damage*0.9f),(int)(damage*1.1f)));
				GameManager.instance.SetInLifeFlag(false);
				letgo = true;
				SetState(ATTACKIDLE);
				//设置冷却状态
				attack_cd = 40;
			}
			break;
		case GETHIT:
			// GetHit plays "hop", so this checks that clip's time.
			if(Myself.animation["hop"].normalizedTime >= 0.9f)
			{
				SetState(RUN);
			}
			break;
		case ATTACKIDLE:
			if(attack_cd <= 0)
			{
				// Random.Range with ints excludes the top value, so this picks claw, jump or bite.
				SetState(Random.Range(CLAWSATTACK, BITE + 1));
			}
			else
			{
				attack_cd --;
			}
			break;
		case IDLE:
			if(idle_cd <= 0)
			{
				SetState(WALK);
			}
			else
			{
				idle_cd --;
			}
			break;
		case RUNBACK:
			// Backs away from the player.
			targetPosition = transform.position + (transform.position - point).normalized * 5;
			break;
		}
		
		//角度位置设置
		targetPosition.y = transform.position.y;
		Quaternion rote = Quaternion.LookRotation((targetPosition - transform.position).normalized);
		// Backing away and waiting to attack keep the current facing.
		if(state != RUNBACK && state!=ATTACKIDLE)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation ,rote ,Time.deltaTime * 5);
		}
		
		transform.position = Vector3.MoveTowards(transform.position,targetPosition,Time.deltaTime*Speed);
	}
	
	//设置状态 ，不同的状态有不同的相应
	public void SetState(int state)
	{
		// Setting the same state again returns early, so speed and animation are not reapplied.
		if(this.state == state)
			return;
		this.state = state;
		switch(state)
		{
   		case WALK:
			Speed = 0.2f;
			action = "litteMove";
			break;
   		case RUN:
			Speed = 0.2f;
			action = "hop";
			break;
		case CLAWSATTACK:
			Speed = 0;
			action = "hop";
			break;
		case JUMPATTACK:
			Speed = 0;
			action = "hop";
			break;
		case BITE:
			Speed = 0;
			action = "hop";
			break;
		case GETHIT:
			Speed = 0;
			action = "hop";
			break;
		case IDLE:
			Speed = 0;
			action = "idle1";
			break;
		case ATTACKIDLE:
			Speed = 0;
			action = "idle2";
			break;
		case RUNBACK:
			Speed = 0.2f;
			action = "hop";
			break;
			default:
				break;
		}
	}
}
