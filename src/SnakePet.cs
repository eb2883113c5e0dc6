/*
 * Drives a pet snake through integer states, counting time in frames. Each Update plays the
 * current animation, picks a state from the distance to the player, runs that state's countdown or
 * attack logic, then turns and moves toward targetPosition. SetState maps a state to speed and
 * animation, and SetHuntPosition is the entry point for chasing prey.
 */
using UnityEngine;

public class SnakePet : MonoBehaviour
{
	public float AttackDis = 4.0f;
	public float FollowDis = 10.0f;
	public float IdleDis = 3.3f;

	private Transform targetAnimal;
	private int runTime;
	private int rand;
	private string action = "crawl";

	/// <summary>
	/// Static, so all snakes share it, and each Start looks it up again by name.
	/// </summary>
	private static Transform player = null;

	public Vector3 targetPosition;
	public Vector3 huntPosition;

	public int timethink;
	public int idletime;
	public int attack_cd;

	/// <summary>
	/// Starts as WALK, so the first SetState(WALK) returns early and the field defaults for Speed
	/// and action apply.
	/// </summary>
	private int state = WALK;
	public LayerMask bite_layer;
	private int damage = 10;


	public float Speed = 1.0f;
	public const int WALK = 1;
	public const int RUN = 2;
	public const int ATTACK = 3;
	public const int IDLE = 4;
	public const int FOLLOW = 5;
	public const int ATTACKIDLE = 6;


	void Start ()
	{
		player = GameObject.Find("Player").transform;

		GetComponent<Animation>().CrossFade("crawl");
	}

	void Update () 
	{
		// The bite stops every clip and plays with no blend; every other action cross-fades over
		// 0.2 seconds.
		if(action == "biteStandPoseAgressive")
		{
			GetComponent<Animation>().Stop();
			GetComponent<Animation>().Play(action,PlayMode.StopAll);
		}
		else
		{
			GetComponent<Animation>().CrossFade(action,0.2f);
		}

		Vector3 target = player.position;
		float d = 0.0f;
		float d2 = 0.0f;

		d = Vector3.Distance(target,transform.position);

		// With no prey d2 stays 0, so RUN and ATTACK treat it as within AttackDis.
		if(targetAnimal != null)
		{
			d2 = Vector3.Distance(transform.position,targetAnimal.position);
		}

		// Straying past FollowDis overrides every state, attacks included; once back in range,
		// FOLLOW drops to WALK.
		if(d > FollowDis)
		{
			SetState(FOLLOW);
		}
		else if(state != ATTACK && state != RUN  && state!= IDLE && state != ATTACKIDLE)
		{
			SetState (WALK);
		}

		switch (state) {
		case WALK:
			if (timethink <= 0){
				targetPosition = player.position + new Vector3(Random.Range(-20,20),0,Random.Range(-20,20));
				// Random.Range on ints excludes the top, so this is 100–149 frames, the offset is
				// -20 to 19, and the idle lasts 50–99 frames.
				timethink = Random.Range(100,150);
				SetState(IDLE);
				idletime = Random.Range(50,100);
			}
			else{
				timethink = timethink - 1;
			}
			break;
		case RUN:
			if(targetAnimal != null)
			{
				targetPosition = targetAnimal.position;          //targetPosition is my destination
			}
			if(d2 <= AttackDis)
			{
				SetState(ATTACK);
			}
			break; 
		case ATTACK:
			if(targetAnimal != null)
			{
				targetPosition = targetAnimal.position;          //targetPosition is my destination
			}
			if(d2 <= AttackDis)
			{
			RaycastHit getHit;
			// Checks 10 units straight ahead on bite_layer; whatever it hits must have an
			// AnimalStatus.
			bool hit = Physics.Raycast (transform.position, transform.TransformDirection(Vector3.forward), out getHit, 10, bite_layer);
			if(hit)
			{ 
				GameObject.FindGameObjectWithTag("Player").GetComponent<InteractionManger>().ShowEnemyInfo(getHit);
				getHit.collider.gameObject.GetComponent<AnimalStatus>().ApplyDamage(damage, 0);
			}
			else
			{
				SetState (WALK);
				// Returning here also skips this frame's turn and move.
				return;
			}

			// After 30 frames, ATTACKIDLE switches back to ATTACK for another bite.
			attack_cd = 30;
			SetState (ATTACKIDLE);
			}
			else
			{
				// The prey got away: run after it again.
				SetState (RUN);
			}
			break;
		case IDLE:
			if(idletime <= 0)
			{
				SetState(WALK);
			}
			else
			{
				idletime = idletime - 1;
			}
			break;
		case ATTACKIDLE:
			if(attack_cd <= 0)
			{
				SetState (ATTACK);
			}
			else
			{
				attack_cd--;
			}
			break;
		case FOLLOW:
			targetPosition = player.position;
			break;
		}
		// Flattening the target keeps the snake at its own height and turns it only about the
		// vertical axis.
		targetPosition.y = transform.position.y;
		Quaternion rotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
		transform.rotation = Quaternion.Lerp(transform.rotation,rotation,(Time.deltaTime)*5);
		transform.position = Vector3.MoveTowards(transform.position,targetPosition,Time.deltaTime*Speed);
	}


	public void SetHuntPosition (Transform prey) {
		targetAnimal = prey;
		huntPosition = prey.position;
		SetState (RUN);
	}




	/// <summary>
	/// Only a real change touches speed or animation; IDLE and the attack states leave the crawl
	/// clip's speed as it was.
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
			GetComponent<Animation>()["crawl"].speed = 0.3f;
			Speed = 1.0f;
			action = "crawl";
			break;
		case RUN:
			GetComponent<Animation>()["crawl"].speed = 0.9f;
			Speed = 15.0f;
			action = "crawl";
			break;
		case ATTACK:
			Speed = 0.0f;
			action = "biteStandPoseAgressive";
			break;
		case FOLLOW:
			GetComponent<Animation>()["crawl"].speed = 0.8f;
			Speed = 8.0f;
			action = "crawl";
			break;
		case IDLE:
			Speed = 0.0f;
			action = "idleStandPoseAgressive";
			break;
		case ATTACKIDLE:
			Speed = 0.0f;
			action = "idleStandPoseAgressive";
			break;
	}
	}

	public void SetPetDamage (int damage) {
		this.damage = damage;
	}

	public int getPetDamage () {
		return this.damage;
	}
}
