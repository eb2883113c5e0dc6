/*
 * Checks the figures and limits that JobTests relies on, using the same Session helpers. Level
 * tables, caps and thresholds are read from the status page. Reach, cool-down and regrowth limits
 * are found by acting at chosen distances and frame counts, often testing a rule on both sides of
 * its edge.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and limits that the jobs rest on.</summary>
public class RuleTests : Session
{
	const string Page = "SettingPlane/content_Tab1/";

	[Theory]
	[InlineData(6, "/ 300", "/ 2875", "4", "ATTACK : 2")]
	[InlineData(7, "/ 330", "/ 3250", "5", "ATTACK : 3")]
	public void StatsFollowTheLevelWithPetDamageSteppingAfterSix(int level, string life, string exp, string attack, string mate)
	{
		// The rows fit max life 150 + 30 per level above 1 and max exp 1000 + 375 per level above
		// 1: level 6 gives 300 and 2875, and level 7 gives 330 and 3250. The mate's attack stays 2
		// at level 6 and becomes 3 at level 7.
		Start(("Level", level), ("findlover", 1));
		Do("tap AtrriPlane/Setting", "frames 1");
		Assert.Equal((life, exp, attack, mate), (Text(Page + "MaxLife"), Text(Page + "MaxExp"), Text(Page + "Attack"), Text(Page + "Mate/Label")));
	}

	[Fact]
	public void ExpIsHeldAtTheTargetAndTheLevelStopsAt24()
	{
		// Level 24's target is 1000 + 375 × 23 = 9625. Adding a0's 100 exp to 9620 would pass it,
		// yet the exp is held at 9625 and the level stays 24.
		Start(("Level", 24), ("curexp", 9620), ("AniamlsCount", 2));
		Do("frames 5", "tap AtrriPlane/Setting", "frames 1");
		Assert.Equal(("24", "9625"), (Text(Page + "Level"), Text(Page + "Exp")));
		Assert.Equal(24, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void LevelTwentyWithAMateGivesTheSecondPet()
	{
		// Level 19's target is 1000 + 375 × 18 = 7750, so 7749 plus a0's 100 exp reaches level 20.
		// That fills the second pet slot while the first slot's sprite stays unset.
		Start(("Level", 19), ("curexp", 7749), ("findlover", 1), ("AniamlsCount", 2));
		Do("frames 2");
		Assert.Equal(("20", "25", ""), (Text("AtrriPlane/Level/Label"), Sprite("Pets/pet2"), Sprite("Pets/pet1") ?? ""));
		Assert.Equal(1, PlayerPrefs.GetInt("pet2"));
		Assert.NotNull(GameObject.Find("Pet(Clone)"));
	}

	[Fact]
	public void VenomCoolDownFreesTheNormalBiteBeforeItsOwnButton()
	{
		Start();
		// After a venom bite, the normal bite's collider is off at frame 10 and back by frame 25,
		// while the venom button answers only by frame 205.
		Do("tap VenomBite_Btn", "frames 10");
		Assert.False(Ui("Bite_Btn").GetComponent<BoxCollider>().enabled);
		Do("frames 15");
		Assert.True(Ui("Bite_Btn").GetComponent<BoxCollider>().enabled);
		Assert.False(Answers("VenomBite_Btn"));
		Do("frames 180");
		Assert.True(Answers("VenomBite_Btn"));
	}

	[Fact]
	public void BitesReachOnlyTheirOwnRange()
	{
		Start();
		Do("tap SpeedCtrl_Btn");
		// From 12 units the normal bite misses, and from 7 units the venom misses. With the hits
		// at 9 and 4.5 units in JobTests, the normal reach lies between 9 and 12 and the venom
		// reach between 4.5 and 7.
		WalkTo("ChickenEnemy", 12f);
		Do("tap SpeedCtrl_Btn", "tap Bite_Btn", "frames 30");
		AnimalStatus chicken = GameObject.Find("ChickenEnemy").GetComponent<AnimalStatus>();
		Assert.Equal(60, chicken.hp);
		Assert.Null(Ui("EnemyLife"));
		WalkTo("ChickenEnemy", 7f);
		Do("tap VenomBite_Btn", "frames 130");
		Assert.Equal(60, chicken.hp);
	}

	[Fact]
	public void AStagGivesItsOwnExpAndIsCounted()
	{
		Start(("Level", 24));
		Do("frames 2");
		float exp = GameManager.instance.cur_Exp;
		Hunt("StagEnemy");
		Assert.NotNull(GameObject.Find("Stag(Clone)"));
		// A stag gives 100 exp, ten times a chicken's 10, and counts in both StagsCount and
		// AniamlsCount.
		Assert.Equal(exp + 100f, GameManager.instance.cur_Exp);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("StagsCount"), PlayerPrefs.GetInt("AniamlsCount")));
	}

	[Theory]
	[InlineData("ChickenEnemy", "run")]
	[InlineData("RabbitEnemy", "hop")]
	public void EnemyBacksOffWhenThePlayerComesTooClose(string animal, string clip)
	{
		Start();
		Do("tap SpeedCtrl_Btn");
		// From 4 units the animal runs or hops away, so after 60 frames the gap is larger.
		WalkTo(animal, 4f);
		float before = Vector3.Distance(GameObject.Find(animal).transform.position, Player.position);
		Do("frames 60");
		Assert.True(Playing(animal, clip));
		Assert.True(Vector3.Distance(GameObject.Find(animal).transform.position, Player.position) > before);
	}

	[Fact]
	public void LifeRegrowsSevenSecondsAfterTheLastBite()
	{
		Start();
		Do("tap SpeedCtrl_Btn");
		WalkTo("ChickenEnemy", 7f);
		float full = GameManager.instance.cur_Life;
		Until(() => GameManager.instance.cur_Life < full, 400);
		// The player turns and runs until the chicken is more than 30 units away. Life must then
		// hold for 400 frames while thirst still falls, and grow within the next 90 frames, so
		// regrowth starts at least 400 frames after the last bite.
		Do("stick 1 0", "frames 60", "stick 0 1");
		Until(() => Vector3.Distance(GameObject.Find("ChickenEnemy").transform.position, Player.position) > 30f, 300);
		float life = GameManager.instance.cur_Life, thirst = Bar("AtrriPlane/Thirsty/Slider_Thirsty");
		Assert.True(life < full);
		Do("frames 60", "stick 0 0", "frames 340");
		Assert.Equal(life, GameManager.instance.cur_Life);
		Assert.True(Bar("AtrriPlane/Thirsty/Slider_Thirsty") < thirst);
		Do("frames 90");
		Assert.True(GameManager.instance.cur_Life > life);
	}

	[Fact]
	public void LeavingTheWaterHidesTheDrinkButton()
	{
		Start();
		WalkTo("Water", 5f);
		Assert.NotNull(Ui("Drink"));
		// Walking back for 150 frames at speed 2 adds about 5 units to the 5-unit gap, which takes
		// the player past where the drink button shows.
		Do("stick 0 -1", "frames 150", "stick 0 0", "frames 1");
		Assert.Null(Ui("Drink"));
	}

	[Fact]
	public void EatingTakesTheCarcassAndNotTheMateBesideIt()
	{
		Start(("Level", 24));
		Do("tap SpeedCtrl_Btn");
		// The hippo is hunted beside the mate, so both bodies lie near the player. At the corpse
		// the FindLover button must not show, and holding Eat for 101 frames must remove only the
		// Hippo(Clone).
		WalkTo("HippoEnemy", 25f);
		WalkTo("PetLover", 2f);
		Do("frames 60");
		Hunt("HippoEnemy");
		WalkTo("Hippo(Clone)", 3f);
		Assert.Null(Ui("FindLover"));
		Do("press Eat", "frames 101");
		Assert.Null(GameObject.Find("Hippo(Clone)"));
		Assert.NotNull(GameObject.Find("PetLover"));
	}

	[Fact]
	public void APetRunsAfterPreyThatGetsOutOfReach()
	{
		Start(("findlover", 1), ("Level", 24));
		Do("tap SpeedCtrl_Btn");
		WalkTo("CrocoEnemy", 9f);
		Until(() => Vector3.Distance(GameObject.Find("PetLover").transform.position, Player.position) < 10f, 600);
		// After one bite the player walks off for 90 frames. The croco's hp still falling in the
		// next 100 frames shows the pet kept after it.
		Do("tap SpeedCtrl_Btn", "tap Bite_Btn", "frames 100", "stick 0 1", "frames 90", "stick 0 0");
		AnimalStatus croco = GameObject.Find("CrocoEnemy").GetComponent<AnimalStatus>();
		int hp = croco.hp;
		Do("frames 100");
		Assert.True(croco.hp < hp);
	}
}
