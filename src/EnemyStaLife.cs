/*
 * Holds the life value that AnimalStatus divides hp by to fill the enemy life bar.
 */
using UnityEngine;

public class EnemyStaLife : MonoBehaviour
{
	public int life = 0;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
