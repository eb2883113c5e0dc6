/*
 * Drives a hippo enemy as a per-frame state machine. Distance to the player picks between backing
 * off, waiting to attack, chasing and wandering, and the switch then sets where the hippo moves.
 * Attacks damage the player through GameManager and suspend the player's life regeneration until
 * the hippo loses the player. SetState changes speed and animation only when the state actually
 * changes, and all timers count frames rather than seconds.
 */
using UnityEngine;

public class HippoEnemy : MonoBehaviour {

	/// <summary>
	/// Shared by all hippos and looked up by name once, by the first one to start.
	/// </summary>
	private static Transform player = null;

	public const int WALK = 1;
	public const int RUN = 2;
	public const int CLAWSATTACK = 3;
	public const int JUMPATTACK= 4;
	public const int BITE = 5;
	public const int GETHIT = 6;
	public const int IDLE = 7;
	public const int ATTACKIDLE = 8;
	public const int RUNBACK = 9;
	
	
	
	/// <summary>
	/// Distance bands: under 5 the hippo backs away, from 5 to 8 it waits to attack, from 8 to 30
	/// it chases, and beyond 30 it wanders. A distance exactly on a boundary leaves the state
	/// unchanged.
	/// </summary>
	public float AttackDis = 8;
	public float AttackMinDis = 5;
	public float TrackDis = 30;
	string action = "walk";
	private int state = WALK;
	public int damage = 24;
	public float Speed = 3;
	public Transform Myself;

	private int runTime;
	private int rand;

	public AudioClip[] footstepSound;
	
	void Start () {
		if(player == null)
		{
			player = GameObject.Find("Player").transform;
		}
		Myself.animation.CrossFade("walk", 0.3f);
	}

	[HideInInspector]
	public Vector3 targetPosition;
	public int timethink;
	public int attack_cd;
	public int idle_cd;

	private bool letgo = false;
	void Update () {
		Myself.animation.CrossFade(action, 0.2f);
		Vector3 playerPos = player.position;
		
		float dis = Vector3.Distance(playerPos,transform.position);
		
		if(dis < AttackDis && dis > AttackMinDis)
		{
			// The wait is armed only when the hippo is not already waiting or attacking, so
			// staying in range does not restart the 10-frame countdown every frame.
			if(state!=ATTACKIDLE && state!=CLAWSATTACK && state!=JUMPATTACK && state!=BITE)
			{
				attack_cd = 10;
				SetState(ATTACKIDLE);
			}
		}
		else if(dis<AttackMinDis)
		{
			SetState(RUNBACK);
		}
		else if(dis < TrackDis && dis > AttackDis)
		{
			SetState(RUN);
			
		}
		else if(dis > TrackDis)
		{
			// An idle pause runs out its idle_cd first.
			if(state != IDLE)
				SetState(WALK);
			// letgo was set by a hit, so escaping beyond tracking range gives regeneration back to
			// the player.
			if(letgo){
				GameManager.instance.SetInLifeFlag(true);
				letgo = false;
			}
		}
		
		
		switch(state)
		{
		case WALK:
			// Picks a random point up to 200 units from the spawner, or from itself if there is no
			// spawner, then idles. After idling, it walks toward the point until timethink runs
			// out.
			if(timethink<=0)
			{
				if( GameObject.Find("Spawner/HippoSpawner"))	
				{
					targetPosition = GameObject.Find("Spawner/HippoSpawner").transform.position+new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
				}
				else{
						targetPosition = transform.position+new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
				}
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
			targetPosition = playerPos;
			break;
		case CLAWSATTACK:
		case JUMPATTACK:
		case BITE:
			targetPosition = playerPos;
			// Damage lands near the end of the bite clip if the player is still in range. With
			// damage 24 the amount is 21 to 25, because the integer upper bound of Random.Range is
			// exclusive. A 40-frame wait follows.
			if(dis <= AttackDis && Myself.animation[action].normalizedTime >= 0.9f)
			{
				rand = Random.Range(3,6);
				GameManager.instance.SetLife(Random.Range((int)(damage*0.9f),(int)(damage*1.1f)));
				GameManager.instance.SetInLifeFlag(false);
				letgo = true;
				
				
				SetState(ATTACKIDLE);
				attack_cd = 40;
				
			}
			break;

		case GETHIT:
			if(Myself.animation["getHit"].normalizedTime >= 0.9f)
			{
				SetState(RUN);
			}
			break;
		case ATTACKIDLE:
			if(attack_cd<=0)
			{
				// Picks one of the three attack states, all using "bite".
				SetState(Random.Range(CLAWSATTACK, BITE + 1));
			}
			else
				attack_cd--;
			break;
		case IDLE:
			if(idle_cd<=0)
			{
				SetState(WALK);
			}
			else{
				idle_cd--;
			}
			break;
		case RUNBACK:
			// Backs away from the player without turning, so it keeps facing them.
			targetPosition = transform.position + (transform.position - playerPos).normalized * 5;
			break;
		default:
			break;
		}
		
		// Height is flattened so the hippo turns only around the vertical axis and keeps its own y
		// while moving.
		targetPosition.y = transform.position.y;
		Quaternion tarRotation = Quaternion.LookRotation((targetPosition-transform.position).normalized);
		if(state!=RUNBACK && state!=ATTACKIDLE){
			transform.rotation = Quaternion.Lerp(transform.rotation, tarRotation, Time.deltaTime*5);
		}
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime* Speed);
		
	}
	
	public void SetState(int state)
	{
		// This guard stops action and Speed from being reassigned every frame when Update requests
		// the current state again.
		if(this.state == state)
			return;
		this.state = state;
		switch(state)
		{
		case WALK:
			Speed = 3f;
			action = "walk";
			break;
		case RUN:
			Speed = 8;
			action = "run";
			break;
		case CLAWSATTACK:
			Speed = 0;
			action = "bite";
			break;
		case JUMPATTACK:
			Speed = 0;
			action = "bite";
			break;
		case BITE:
			Speed = 0;
			action = "bite";
			break;
		case GETHIT:
			Speed = 0;
			action = "getHit";
			break;
		case IDLE:
			Speed = 0;
			action = "idle2";
			break;
		case ATTACKIDLE:
			Speed = 0;
			action = "idle1";
			break;
		case RUNBACK:
			Speed = 4;
			action = "run";
			break;
		default:
			break;
		}
	}

}
