/*
 * Tracks ten achievements against kill and level counters read from GameManager each frame, and
 * shows each one's progress or completed marker in the UI. Start sizes the arrays, loads targets
 * and saved flags, and fills the conditions. Update refreshes the conditions and completes any
 * entry whose condition reaches its target. Flags persist in PlayerPrefs.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
	public UILabel[] all_num;

	public GameObject[] all_undo;

	public GameObject[] all_do;

	private int[] all_targets;

	private int[] all_flags;

	private string[] all_flagnames;

	private int[] all_conditions;

	private int aDead_Count;

	private int aAnimals_Count;

	private int aStags_Count;

	private int aLevel;

	public GameObject aInfo;

	private void Start()
	{
		aInfo.SetActive(false);
		// Every loop runs 0 to 9, so all_num, all_do and all_undo also need at least ten entries.
		all_targets = new int[10];
		all_flags = new int[10];
		all_flagnames = new string[10];
		all_conditions = new int[10];
		SetData();
		GetCount();
	}

	private void OnApplicationQuit()
	{
		for (int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetInt(all_flagnames[i], all_flags[i]);
		}
	}

	private void Update()
	{
		aDead_Count = GameManager.instance.dead_Count;
		aAnimals_Count = GameManager.instance.animals_Count;
		aStags_Count = GameManager.instance.stags_Count;
		aLevel = GameManager.instance.GetCurLevel();
		GetCount();
		for (int i = 0; i < 10; i++)
		{
			if (all_flags[i] == 0)
			{
				// Completion grants 100 experience once; after that the entry shows its target.
				// Example: entry 1 completes when dead_Count reaches 5.
				if (all_conditions[i] >= all_targets[i])
				{
					GameManager.instance.SetExp(100);
					all_do[i].SetActive(true);
					all_undo[i].SetActive(false);
					all_num[i].text = all_conditions[i].ToString();
					all_flags[i] = 1;
					aInfo.SetActive(true);
					PlayerPrefs.SetInt(all_flagnames[i], all_flags[i]);
					TaltetixFacade.Instance.ShowAd(AD_MODE.NATIVE, AD_POS.UI_POP_PURCHASECOMPLETECLOSE);
				}
				else
				{
					all_do[i].SetActive(false);
					all_undo[i].SetActive(true);
					all_num[i].text = all_conditions[i].ToString();
				}
			}
			else
			{
				all_do[i].SetActive(true);
				all_undo[i].SetActive(false);
				all_num[i].text = all_targets[i].ToString();
			}
		}
	}

	private void SetData()
	{
		all_targets[0] = 2;
		all_targets[1] = 5;
		all_targets[2] = 10;
		all_targets[3] = 20;
		all_targets[4] = 5;
		all_targets[5] = 10;
		all_targets[6] = 50;
		all_targets[7] = 10;
		all_targets[8] = 100;
		all_targets[9] = 20;
		for (int i = 0; i < 10; i++)
		{
			// Keys run from a0_Completed to a9_Completed; a missing key reads as 0, meaning not
			// earned.
			all_flagnames[i] = "a" + i + "_Completed";
			all_flags[i] = PlayerPrefs.GetInt(all_flagnames[i], 0);
		}
	}

	private void GetCount()
	{
		// Several entries share one counter at rising targets, such as animals at 2, 20, 50 and
		// 100.
		all_conditions[0] = aAnimals_Count;
		all_conditions[1] = aDead_Count;
		all_conditions[2] = aStags_Count;
		all_conditions[3] = aAnimals_Count;
		all_conditions[4] = aLevel;
		all_conditions[5] = aDead_Count;
		all_conditions[6] = aAnimals_Count;
		all_conditions[7] = aLevel;
		all_conditions[8] = aAnimals_Count;
		all_conditions[9] = aLevel;
	}
}
