/*
 * Runs a stag enemy whose state is chosen each frame by distance bands around the player: retreat
 * when too close, attack in a middle ring, chase further out and wander beyond TrackDis. Attacks
 * deal damage through GameManager.instance as the clip nears its end and set letgo, which later
 * restores the in-life flag when the player escapes range. Animations play on Myself, and movement
 * ends every Update.
 */
using UnityEngine;

public class StagEnemy : MonoBehaviour
{
	public float AttackDis = 8.0f;
	public float AttackMinDis = 5.0f;
	public float TrackDis = 30.0f;
	private int runTime;
	private int rand;
	private string action = "walk";	

	/// <summary>
	/// Static and filled only while null, so the first stag's lookup serves every stag.
	/// </summary>
	private static Transform player = null;
	public Transform Myself;
	public AudioClip[] footstepSound;

	public Vector3 targetPosition;

	public int timethink;
	public int attack_cd;
	public int idle_cd;

	private int state = WALK;

	public int damage = 24;

	public float Speed = 3.0f;

	public const int WALK = 1;
	public const int RUN = 2;
	public const int CLAWSATTACK = 3;
	public const int JUMPATTACK = 4;
	public const int BITE = 5;
	public const int GETHIT = 6;
	public const int IDLE = 7;
	public const int ATTACKIDLE = 8;
	public const int RUNBACK = 9;

	private bool letgo = false;

	void Start ()
	{
		if(player == null)
		{
			player = GameObject.Find("Player").transform;
		}
		Myself.GetComponent<Animation>().CrossFade("walk", 0.3f);
	}

	void Update () 
	{
		Myself.GetComponent<Animation>().CrossFade(action, 0.2f);
		Vector3 target = player.position;
		float d = Vector3.Distance(target,transform.position);
		
		// With defaults, d = 6 attacks, d = 3 retreats and d = 20 chases; exactly 5, 8 or 30
		// matches no band, so the state stays.
		if(d < AttackDis && d > AttackMinDis)
		{
				// Only a fresh entry into the attack cycle waits 10 frames; an attack already
				// under way is not restarted.
				if(state != ATTACKIDLE && state!=CLAWSATTACK && state!=JUMPATTACK && state!=BITE )
				{
					attack_cd = 10;
					SetState(ATTACKIDLE);
				}
		}
		else if(d < AttackMinDis)
		{
			SetState (RUNBACK);
		}
		else if(d < TrackDis && d > AttackDis)
		{
			SetState (RUN);
		}
		else if(d > TrackDis)
		{
			// An idle pause runs out its idle_cd first.
			if(state != IDLE)
				SetState (WALK);
			// letgo is set only after a hit lands, so the flag is restored once per escape.
			if(letgo)
			{
				GameManager.instance.SetInLifeFlag(true);
				this.letgo = false;
			}
		}

		switch (state) {
		case WALK:
			if (timethink <= 0){
					// Wander targets lie within -200 to 199 of the spawner if it exists, else of
					// the stag itself.
					if(GameObject.Find("Spawner/StagSpawner")){
					targetPosition = GameObject.Find("Spawner/StagSpawner").transform.position + new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));}
				else{
					targetPosition = transform.position + new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
					}
				timethink = Random.Range(100,500);
				idle_cd = Random.Range(100,150);
				SetState(IDLE);
			}
			else{
				timethink = timethink - 1;
			}		
			break;
		case RUN:
			targetPosition = target; 
			break;
			

		case CLAWSATTACK:
		case JUMPATTACK:
		case BITE:

			targetPosition = target;
			// Damage falls when the clip is 90% played; with damage 24 the range is
			// Random.Range(21, 26), so 21–25.
			if(d <= AttackDis && Myself.GetComponent<Animation>()[action].normalizedTime >= 0.9f)
			{
				rand = Random.Range(3,6);
				GameManager.instance.SetLife(Random.Range((int)(damage*0.9f),(int)(damage*1.1f)));
				GameManager.instance.SetInLifeFlag(false);
				this.letgo = true;
				SetState (ATTACKIDLE);
				// Set after SetState, giving a 40-frame pause before the next attack.
				attack_cd = 40;
			}
			break;


		case GETHIT:
			// After 90% of the getHit clip, it resumes chasing.
			if(Myself.GetComponent<Animation>()["getHit"].normalizedTime >= 0.9f)
			{
				SetState (RUN);
			}
			break;
		case ATTACKIDLE:
			if(attack_cd <= 0)
			{
				// Picks CLAWSATTACK, JUMPATTACK or BITE.
				SetState (Random.Range(CLAWSATTACK, BITE + 1));
			}
			else
			{
				attack_cd--;
			}
			break;
		case IDLE:
			if(idle_cd <= 0)
			{
				SetState (WALK);
			}
			else
			{
				idle_cd--;
			}
			break;
		case RUNBACK:
			// It retreats away from the player. The point is recomputed each frame, so it keeps
			// moving.
			targetPosition = transform.position + (transform.position - target).normalized * 5;
			break;
		}	
		
		targetPosition.y = transform.position.y;
		
		Quaternion rotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
		// In RUNBACK and ATTACKIDLE the stag keeps its facing, so it backs away and waits still
		// facing where it was.
		if(state != RUNBACK && state != ATTACKIDLE){
		transform.rotation = Quaternion.Lerp(transform.rotation,rotation,(Time.deltaTime)*5);}
		transform.position = Vector3.MoveTowards(transform.position,targetPosition,Time.deltaTime*Speed);
	}


	/// <summary>
	/// Only a change sets speed and animation; BITE reuses CLAWSATTACK's clip.
	/// </summary>
	public void SetState (int state) {
		if(this.state == state)
		{
			return;
		}
		this.state = state;
		switch (state)
		{
		case WALK:
			Speed = 3.0f;
			action = "walk";
			break;
		case RUN:
			Speed = 8.0f;
			action = "run";
			break;
		
		case CLAWSATTACK:
			Speed = 0.0f;
			action = "hornAttack1";
			break;
		case GETHIT:
			Speed = 0.0f;
			action = "getHit";
			break;
		case JUMPATTACK:
			Speed = 0.0f;
			action = "hornAttack2";
			break;
		case BITE:
			Speed = 0.0f;
			action = "hornAttack1";
			break;
		case IDLE:
			Speed = 0.0f;
			action = "idle1";
			break;
		case ATTACKIDLE:
			Speed = 0.0f;
			action = "idle2";
			break;
		case RUNBACK:
			Speed = 5.0f;
			action = "run";
			break;
	}
	}
}
