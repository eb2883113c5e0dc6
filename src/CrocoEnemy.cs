using UnityEngine;

/// <summary>
/// Same state machine as the chicken with numeric states (1 walk, 2 run, 3-5 attacks, 6 hit, 7
/// idle, 8 attack wait, 9 back off) and crocodile speeds and clips.
/// </summary>
public class CrocoEnemy : MonoBehaviour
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

	private int state = 1;

	public int damage = 24;

	public float Speed = 3f;

	private static Transform player = null;

	public Transform Myself;

	public AudioClip[] footstepSound;

	public Vector3 targetPosition;

	public int timethink;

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
		float num = 0f;
		num = Vector3.Distance(tarPosi, base.transform.position);
		if (num < AttackDis && num > AttackMinDis)
		{
			// Keeps the 10-frame wind-up from restarting while waiting or attacking.
			if (state != 8 && state != 3 && state != 4 && state != 5)
			{
				attack_cd = 10;
				SetState(8);
			}
		}
		else if (num < AttackMinDis)
		{
			SetState(9);
		}
		else if (num < TrackDis && num > AttackDis)
		{
			SetState(2);
		}
		else if (num > TrackDis)
		{
			// Out of tracking range: wander once an idle pause is over, and release the life flag
			// once if this crocodile hit the player.
			if (state != 7)
			{
				SetState(1);
			}
			if (letgo)
			{
				GameManager.instance.SetInLifeFlag(true);
				letgo = false;
			}
		}
		switch (state)
		{
		case 1:
			if (timethink <= 0)
			{
				if ((bool)GameObject.Find("Spawner/CrocoSpawner"))
				{
					targetPosition = GameObject.Find("Spawner/CrocoSpawner").transform.position + new Vector3(Random.Range(-200, 200), 0f, Random.Range(-200, 200));
				}
				else
				{
					targetPosition = base.transform.position + new Vector3(Random.Range(-200, 200), 0f, Random.Range(-200, 200));
				}
				timethink = Random.Range(100, 500);
				idle_cd = Random.Range(100, 150);
				SetState(7);
			}
			else
			{
				timethink--;
			}
			break;
		case 2:
			targetPosition = tarPosi;
			break;
		case 3:
		case 4:
		case 5:
			targetPosition = tarPosi;
			// Damage lands near the end of the bite clip, then a 40-frame wait follows.
			if (num <= AttackDis && Myself.animation[action].normalizedTime >= 0.9f)
			{
				rand = Random.Range(3, 6);
				GameManager.instance.SetLife(Random.Range((int)((float)damage * 0.9f), (int)((float)damage * 1.1f)));
				GameManager.instance.SetInLifeFlag(false);
				letgo = true;
				SetState(8);
				attack_cd = 40;
			}
			break;
		case 6:
			if (Myself.animation["getHit"].normalizedTime >= 0.9f)
			{
				SetState(2);
			}
			break;
		case 8:
			if (attack_cd <= 0)
			{
				// Upper bound is exclusive, so this picks state 3, 4 or 5.
				SetState(Random.Range(3, 6));
			}
			else
			{
				attack_cd--;
			}
			break;
		case 7:
			if (idle_cd <= 0)
			{
				SetState(1);
			}
			else
			{
				idle_cd--;
			}
			break;
		case 9:
			// Retreats away from the player.
			targetPosition = base.transform.position + (base.transform.position - tarPosi).normalized * 5f;
			break;
		}
		targetPosition.y = base.transform.position.y;
		Quaternion tarR = Quaternion.LookRotation((targetPosition - base.transform.position).normalized);
		// States 9 and 8 keep the current heading.
		if (state != 9 && state != 8)
		{
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, tarR, Time.deltaTime * 5f);
		}
		base.transform.position = Vector3.MoveTowards(base.transform.position, targetPosition, Time.deltaTime * Speed);
	}

	public void SetState(int state)
	{
		if (this.state != state)
		{
			this.state = state;
			switch (state)
			{
			case 1:
				// Walk 3, run 8 and back off 4 units per second; attacks and idles stand still.
				Speed = 3f;
				action = "walk";
				break;
			case 2:
				Speed = 8f;
				action = "run";
				break;
			case 3:
				Speed = 0f;
				action = "biteLow";
				break;
			case 4:
				Speed = 0f;
				action = "biteHigh";
				break;
			case 5:
				Speed = 0f;
				action = "biteLow";
				break;
			case 6:
				Speed = 0f;
				action = "getHit";
				break;
			case 7:
				Speed = 0f;
				action = "idleStand";
				break;
			case 8:
				Speed = 0f;
				action = "idleStand";
				break;
			case 9:
				Speed = 4f;
				action = "run";
				break;
			}
		}
	}
}
