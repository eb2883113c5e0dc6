/*
 * Keeps an animal's hit points, applies direct and poison damage, and swaps the animal for a
 * corpse prefab when hp reaches zero. Dead counts the kill in PlayerPrefs, destroys the live
 * object, calls SetInLifeFlag(true), hides the enemy life bar and grants experience by object
 * name. ApplyDamage_Venom only arms the poison, and FixedUpdate then deals it out.
 */
using UnityEngine;

public class AnimalStatus : MonoBehaviour
{
	public GameObject[] deadbody;

	private float responseTime = 3f;

	private bool readySet;

	public int hp = 200;

	private bool venom_flag;

	private float lastTime;

	public float venonDuration = 5f;

	private GameObject EnemyLife;

	private void Start()
	{
		lastTime = Time.time;
	}

	public void ApplyDamage(int damage, int deadIndex)
	{
		// Hits on a dead animal are ignored, so ApplyDamage calls Dead at most once.
		if (hp <= 0)
		{
			return;
		}
		hp -= damage;
		if (hp <= 0)
		{
			Dead(deadIndex);
		}
	}

	public void ApplyDamage_Venom(int deadIndex)
	{
		if (hp <= 0)
		{
			return;
		}
		venom_flag = true;
		if (hp <= 0)
		{
			Dead(deadIndex);
		}
	}

	public void Dead(int index)
	{
		// With an invalid corpse index the call does nothing: no count, no destroy and no
		// experience.
		if (deadbody.Length <= 0 || index < 0 || index >= deadbody.Length)
		{
			return;
		}
		PlayerPrefs.SetInt("AniamlsCount", PlayerPrefs.GetInt("AniamlsCount") + 1);
		GameObject corpse = Object.Instantiate(deadbody[index], transform.position, Quaternion.identity) as GameObject;
		// Child transforms are matched by name, so the corpse takes the animal's current pose.
		CopyTransformsRecurse(transform, corpse);
		// Destroy takes effect at the end of the frame, so the lines below still run.
		Object.Destroy(gameObject);
		GameManager.instance.SetInLifeFlag(true);
		EnemyLife = GameObject.Find("UI Root/EnemyLife");
		EnemyLife.SetActive(false);
		// Names not listed here earn no experience.
		switch (transform.name)
		{
		case "CrocoEnemy":
			GameManager.instance.SetExp(300);
			break;
		case "ElephantEnemy":
		case "HippoEnemy":
			GameManager.instance.SetExp(200);
			break;
		case "ChickenEnemy":
			GameManager.instance.SetExp(10);
			break;
		case "RabbitEnemy":
			GameManager.instance.SetExp(10);
			break;
		case "StagEnemy":
			GameManager.instance.SetExp(100);
			PlayerPrefs.SetInt("StagsCount", PlayerPrefs.GetInt("StagsCount") + 1);
			break;
		}
	}

	public void CopyTransformsRecurse(Transform src, GameObject dst)
	{
		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		// Recurses only into corpse children that have a direct child of the same name in src.
		foreach (Transform item in dst.transform)
		{
			Transform match = src.Find(item.name);
			if (match)
			{
				CopyTransformsRecurse(match, item.gameObject);
			}
		}
	}

	public void waitForSet()
	{
		readySet = true;
	}

	private void Update()
	{
		// After waitForSet, readySet stays true for about three seconds, then clears and the timer
		// resets.
		if (readySet)
		{
			if (responseTime > 0f)
			{
				responseTime -= Time.deltaTime;
			}
			else
			{
				readySet = false;
				responseTime = 3f;
			}
		}
	}

	private void FixedUpdate()
	{
		if (venom_flag)
		{
			// One poison tick per second for up to venonDuration ticks; with the default 5, five
			// ticks of twice the pet damage.
			if (Time.time > lastTime + 1f && venonDuration > 0f)
			{
				lastTime = Time.time;
				venonDuration -= 1f;
				ApplyDamage(GameManager.instance.p_Damage * 2, 0);
				// Poison ticks always use corpse index 0 if they kill. A death hides the enemy bar,
				// and a hidden bar cannot be found, so it is then left alone.
				EnemyLife = GameObject.Find("UI Root/EnemyLife");
				if (EnemyLife)
				{
					EnemyLife.GetComponentInChildren<UISlider>().value = (float)hp / GetComponent<EnemyStaLife>().life;
				}
			}
			if (venonDuration <= 0f)
			{
				// Resetting to 5 lets a later venom hit run a full course.
				venom_flag = false;
				venonDuration = 5f;
			}
		}
	}
}
