/*
 * Moves an elephant by its distance to the player. Each frame Update selects and steps a state,
 * then turns and moves toward targetPosition. SetState assigns the matching speed and clip only
 * when the state changes. Frame counters time the wandering, idle and attack pauses, and a landed
 * attack lowers the player's life through GameManager.
 */
using UnityEngine;

/// <summary>
/// Same state machine as the crocodile, with elephant clips; CLAWSATTACK and BITE both play the left
/// tusk attack.
/// </summary>
public class ElephantEnemy : MonoBehaviour
{
	public const int WALK = 1;

	public const int RUN = 2;

	public const int CLAWSATTACK = 3;

	public const int JUMPATTACK = 4;

	public const int BITE = 5;

	public const int GETHIT = 6;

	public const int IDLE = 7;

	public const int ATTACKIDLE = 8;

	public const int RUNBACK = 9;

	public float AttackDis = 8f;

	public float AttackMinDis = 5f;

	public float TrackDis = 30f;

	private string action = "walk";

	private int state = WALK;

	public int damage = 24;

	public float Speed = 3f;

	/// <summary>
	/// Shared by all elephants; only the first Start looks up the Player object.
	/// </summary>
	private static Transform player = null;

	public Transform Myself;

	public AudioClip[] footstepSound;

	public Vector3 targetPosition;

	public int timethink;

	/// <summary>
	/// Frames left until the next tusk attack.
	/// </summary>
	public int attack_cd;

	public int idle_cd;

	private int runTime;

	private int rand;

	private bool letgo = false;

	private void Start()
	{
		if (player == null)
		{
			player = GameObject.Find("Player").transform;
		}
		Myself.animation.CrossFade("walk", 0.3f);
	}

	private void Update()
	{
		Myself.animation.CrossFade(action, 0.2f);
		Vector3 tarPosi = player.position;
		float dis = Vector3.Distance(tarPosi, transform.position);
		// From near to far: retreat under AttackMinDis, attack under AttackDis, chase under
		// TrackDis, wander beyond that. With the defaults, a distance of 6 attacks, 20 chases and
		// 40 wanders.
		if (dis < AttackDis && dis > AttackMinDis)
		{
			// Re-entering this band does not cut off an attack already in progress.
			if (state != ATTACKIDLE && state != CLAWSATTACK && state != JUMPATTACK && state != BITE)
			{
				attack_cd = 10;
				SetState(ATTACKIDLE);
			}
		}
		else if (dis < AttackMinDis)
		{
			SetState(RUNBACK);
		}
		else if (dis < TrackDis && dis > AttackDis)
		{
			SetState(RUN);
		}
		else if (dis > TrackDis)
		{
			// Leaving tracking range resets to wandering once an idle pause is over, and releases
			// the life flag once after a hit.
			if (state != IDLE)
			{
				SetState(WALK);
			}
			if (letgo)
			{
				GameManager.instance.SetInLifeFlag(true);
				letgo = false;
			}
		}
		switch (state)
		{
		case WALK:
			if (timethink <= 0)
			{
				if (GameObject.Find("Spawner/ElephantSpawner"))
				{
					// The goal lies within 200 units per axis of ElephantSpawner, or of the
					// elephant's own position when no spawner exists.
					targetPosition = GameObject.Find("Spawner/ElephantSpawner").transform.position + new Vector3(Random.Range(-200, 200), 0f, Random.Range(-200, 200));
				}
				else
				{
					targetPosition = transform.position + new Vector3(Random.Range(-200, 200), 0f, Random.Range(-200, 200));
				}
				// Next the elephant idles for 100 to 149 frames, then walks toward the goal for
				// 100 to 499 frames.
				timethink = Random.Range(100, 500);
				idle_cd = Random.Range(100, 150);
				SetState(IDLE);
			}
			else
			{
				timethink--;
			}
			break;
		case RUN:
			targetPosition = tarPosi;
			break;
		case CLAWSATTACK:
		case JUMPATTACK:
		case BITE:
			targetPosition = tarPosi;
			// The hit lands when the tusk clip is 90% done, and a 40-frame wait follows. With
			// damage 24 the player loses 21 to 25 life.
			if (dis <= AttackDis && Myself.animation[action].normalizedTime >= 0.9f)
			{
				rand = Random.Range(3, 6);
				GameManager.instance.SetLife(Random.Range((int)(damage * 0.9f), (int)(damage * 1.1f)));
				// Paired with letgo, so the flag is set back to true only when the elephant leaves
				// tracking range.
				GameManager.instance.SetInLifeFlag(false);
				letgo = true;
				SetState(ATTACKIDLE);
				attack_cd = 40;
			}
			break;
		// No code in this class enters GETHIT; after an outside SetState it lasts until getHit is
		// 90% played.
		case GETHIT:
			if (Myself.animation["getHit"].normalizedTime >= 0.9f)
			{
				SetState(RUN);
			}
			break;
		case ATTACKIDLE:
			if (attack_cd <= 0)
			{
				// Exclusive upper bound: picks one of the three attack states.
				SetState(Random.Range(CLAWSATTACK, BITE + 1));
			}
			else
			{
				attack_cd--;
			}
			break;
		case IDLE:
			if (idle_cd <= 0)
			{
				SetState(WALK);
			}
			else
			{
				idle_cd--;
			}
			break;
		case RUNBACK:
			// Backs off away from the player.
			targetPosition = transform.position + (transform.position - tarPosi).normalized * 5f;
			break;
		}
		targetPosition.y = transform.position.y;
		Quaternion tarR = Quaternion.LookRotation((targetPosition - transform.position).normalized);
		// Facing is frozen while retreating or waiting to attack.
		if (state != RUNBACK && state != ATTACKIDLE)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, tarR, Time.deltaTime * 5f);
		}
		// Speed is in units per second, and the elephant stops exactly at targetPosition.
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
	}

	public void SetState(int state)
	{
		// Calls for the current state are ignored, so Update may call this every frame.
		if (this.state != state)
		{
			this.state = state;
			switch (state)
			{
			case WALK:
				Speed = 3f;
				action = "walk";
				break;
			case RUN:
				Speed = 8f;
				// RUN and RUNBACK both play amble, at 8 and 4 units per second.
				action = "amble";
				break;
			case CLAWSATTACK:
				Speed = 0f;
				action = "tuskAttackL";
				break;
			case JUMPATTACK:
				Speed = 0f;
				action = "tuskAttackR";
				break;
			case BITE:
				Speed = 0f;
				action = "tuskAttackL";
				break;
			case GETHIT:
				Speed = 0f;
				action = "getHit";
				break;
			case IDLE:
				Speed = 0f;
				action = "idleEat";
				break;
			case ATTACKIDLE:
				Speed = 0f;
				// Waiting to attack plays idleLookAround, while wandering pauses play idleEat.
				action = "idleLookAround";
				break;
			case RUNBACK:
				Speed = 4f;
				action = "amble";
				break;
			}
		}
	}
}
