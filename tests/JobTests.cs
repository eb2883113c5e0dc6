/*
 * Plays the game through the Session helpers and checks what the screen, the saved values and the
 * objects show afterwards. Start begins a game, optionally with key and value pairs named like the
 * PlayerPrefs keys that the asserts later read back. Do runs commands such as "frames N", "tap",
 * "press", "release", "stick" and "key". Bar, Text, Sprite, Ui and Answers read widgets by path,
 * and Screen holds the host's printed lines. The tests assume 60 frames to a second: the 300-frame
 * effect test is named five seconds, and a 60-frame walk at speed 2 covers 2 units.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job in JOBS.md, played through the example host.</summary>
public class JobTests : Session
{
	[Fact]
	public void LoadingScreenClimbsAPercentAFrameThenOpensTheGame()
	{
		// The bar must reach 100% after exactly 100 frames, yet the switch to scene 1 is expected
		// only on the 101st frame, so the loader spends one more frame at full before it opens the
		// game.
		Engine.Start(Scenes.Loading, Scenes.Game);
		for (int percent = 1; percent <= 100; percent++)
		{
			Do("frames 1");
			Assert.Equal(percent / 100f, Bar("Slider"), 4);
			Assert.Equal(percent + "%", Text("Percentage"));
		}
		Assert.Equal(0, Engine.Scene);
		Do("frames 1");
		Assert.Equal(1, Engine.Scene);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void GameStartsWithTheSavedLevelAndFullBars()
	{
		// A fresh game is expected at level 1, with life and stamina full and thirst and hunger at
		// half.
		Start();
		Assert.Equal("1", Text("AtrriPlane/Level/Label"));
		Assert.Equal(1f, Bar("AtrriPlane/Life/Slider_Life"));
		Assert.Equal(1f, Bar("AtrriPlane/Stamina/Slider_Stamina"));
		Assert.Equal(0.5f, Bar("AtrriPlane/Thirsty/Slider_Thirsty"));
		Assert.Equal(0.5f, Bar("AtrriPlane/Hungry/Slider_Hungry"));
		Do("tap AtrriPlane/Setting", "frames 1");
		// 150 and 1000 are the level-1 maximums; RuleTests follows how they grow with the level.
		Assert.Equal("/ 150", Text("SettingPlane/content_Tab1/MaxLife"));
		Assert.Equal("/ 1000", Text("SettingPlane/content_Tab1/MaxExp"));
		// Opening the settings panel is expected to close the ad banner, which shows up as a line
		// in the host's output.
		Assert.Contains("ad: close banner", Screen.ToString());
	}

	[Fact]
	public void StickMovesAndTurnsThePlayerAndTheCameraFollows()
	{
		Start();
		// The player starts at z 393, the respawn point in the death test. At the walking speed of
		// 2, 60 frames (one second) carry the player 2 units to z 395.
		Do("stick 0 1", "frames 60");
		Assert.Equal(395f, Player.position.z, 1);
		Assert.True(Playing("Player", "crawl"));
		Do("stick 1 0", "frames 60");
		// Holding the stick to the right for one second turns the player to face +x, which is a
		// yaw of 90 degrees.
		Assert.Equal(90f, Player.eulerAngles.y, 0);
		Do("stick 0 0", "frames 1");
		Assert.True(Playing("Player", "idleStandPoseAgressive"));
		// After 300 frames the camera has settled 5 above the player, 10 back along x and level in
		// z, so it trails behind a player who is facing +x.
		Do("frames 300");
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Assert.Equal(Player.position.y + 5f, camera.y, 1);
		Assert.Equal(Player.position.x - 10f, camera.x, 1);
		Assert.Equal(Player.position.z, camera.z, 1);
	}

	[Fact]
	public void SpeedButtonSwitchesSpeedAndStaminaRunsOutAndComesBack()
	{
		Start();
		EasyJoystick stick = GameObject.Find("Move_Turn_Joystick").GetComponent<EasyJoystick>();
		// The speed button raises the stick's forward speed from 2 to 20 and swaps its sprite; one
		// second of running costs about a tenth of the stamina.
		Do("tap SpeedCtrl_Btn", "frames 60");
		Assert.Equal(("21", 20f), (Sprite("SpeedCtrl_Btn"), stick.speed.y));
		Assert.InRange(Bar("AtrriPlane/Stamina/Slider_Stamina"), 0.85f, 0.95f);
		// By 720 frames of running the stamina is empty. That drops the speed back to walking and
		// blocks both bites.
		Do("frames 660");
		Assert.Equal(0f, Bar("AtrriPlane/Stamina/Slider_Stamina"));
		Assert.Equal(("14", 2f), (Sprite("SpeedCtrl_Btn"), stick.speed.y));
		Assert.False(Answers("Bite_Btn"));
		Assert.False(Answers("VenomBite_Btn"));
		// Stamina stays at zero for at least 120 more frames, then refills past 0.1 within the
		// next 200 frames, and the normal bite answers again.
		Do("frames 120");
		Assert.Equal(0f, Bar("AtrriPlane/Stamina/Slider_Stamina"));
		Do("frames 200");
		Assert.True(Bar("AtrriPlane/Stamina/Slider_Stamina") > 0.1f);
		Assert.True(Answers("Bite_Btn"));
	}

	[Fact]
	public void NormalBiteHurtsTheAnimalAheadAndCoolsDown()
	{
		Start();
		Do("tap SpeedCtrl_Btn");
		// A gap of 9 units lies inside the normal bite's reach, which BitesReachOnlyTheirOwnRange
		// puts between 9 and 12 units.
		WalkTo("ChickenEnemy", 9f);
		Do("tap Bite_Btn", "frames 1");
		// A level-1 bite takes 2 of the chicken's 60 hp, which matches attack 2 on the status
		// page. The cool-down ends within 21 frames, and the enemy bar then reads 58/60.
		Assert.Equal(58, GameObject.Find("ChickenEnemy").GetComponent<AnimalStatus>().hp);
		Assert.Equal("Chicken", Text("EnemyLife/Name"));
		Assert.True(Ui("Bite_Btn/CD").GetComponent<UISprite>().enabled);
		Assert.False(Answers("Bite_Btn"));
		Do("frames 20");
		Assert.True(Answers("Bite_Btn"));
		Assert.Equal(58 / 60f, Bar("EnemyLife/Slider"), 4);
	}

	[Fact]
	public void VenomBitePoisonsForFiveTicksAndAgainWhenRenewed()
	{
		// At level 12 the venom does 6 hp a tick: the first tick at the tap (60 to 54) and about
		// one a second after that, five in all. That leaves 60 − 5 × 6 = 30, with no further loss
		// over the next 200 frames.
		Start(("Level", 12));
		Do("tap SpeedCtrl_Btn");
		WalkTo("ChickenEnemy", 4.5f);
		Do("tap SpeedCtrl_Btn", "tap VenomBite_Btn", "frames 1");
		Assert.NotNull(GameObject.Find("VenomFX(Clone)"));
		AnimalStatus chicken = GameObject.Find("ChickenEnemy").GetComponent<AnimalStatus>();
		Assert.Equal(54, chicken.hp);
		Do("frames 65");
		Assert.Equal(48, chicken.hp);
		Assert.False(Answers("VenomBite_Btn"));
		Do("frames 300");
		Assert.Equal(30, chicken.hp);
		Do("frames 200");
		Assert.Equal(30, chicken.hp);
		// A renewed bite starts a new run of ticks from 30. Four ticks by 190 frames leave 6, and
		// the fifth kills the chicken, whose destroyed component then converts to false.
		WalkTo("ChickenEnemy", 4.5f);
		Do("tap VenomBite_Btn", "frames 190");
		Assert.Equal(6, chicken.hp);
		Do("frames 65");
		Assert.False(chicken);
		// The host's output must hold no exception once the poisoned chicken has died.
		Assert.DoesNotContain("Exception", Screen.ToString());
	}

	[Fact]
	public void DeadAnimalLeavesACorpseAndGivesItsExp()
	{
		Start(("Level", 24));
		// At level 24 the status page is expected to read 300 exp. After the hunt it reads 310, so
		// a chicken is worth 10 exp.
		Do("frames 2", "tap AtrriPlane/Setting", "frames 1");
		Assert.Equal("300", Text("SettingPlane/content_Tab1/Exp"));
		Vector3 place = GameObject.Find("ChickenEnemy").transform.position;
		Hunt("ChickenEnemy");
		// The corpse must appear where the chicken stood, the enemy bar must go away, and the kill
		// must count once in AniamlsCount.
		Assert.Equal(place.x, GameObject.Find("Chicken(Clone)").transform.position.x, 0);
		Assert.Null(Ui("EnemyLife"));
		Assert.Equal(1, PlayerPrefs.GetInt("AniamlsCount"));
		Assert.Equal("310", Text("SettingPlane/content_Tab1/Exp"));
	}

	[Fact]
	public void HoldingEatBesideACorpseEatsIt()
	{
		Start(("Level", 24));
		Hunt("ChickenEnemy");
		Assert.NotNull(Ui("Eat"));
		// Holding Eat is expected to fill the eat bar in steps across two presses. Finishing the
		// meal removes the corpse and the button and adds 150 exp.
		float exp = GameManager.instance.cur_Exp, hunger = Bar("AtrriPlane/Hungry/Slider_Hungry");
		Do("press Eat", "frames 50", "release Eat", "frames 20");
		Assert.Equal(0.3f, Bar("Eat/Slider_Eat"), 2);
		Do("press Eat", "frames 71");
		Assert.Null(Ui("Eat"));
		Assert.Null(GameObject.Find("Chicken(Clone)"));
		Assert.Equal(exp + 150f, GameManager.instance.cur_Exp);
		Do("frames 100");
		// The meal's hunger gain arrives over time rather than at once: none within 100 frames,
		// and about 0.13 to 0.15 by 600 frames.
		Assert.True(Bar("AtrriPlane/Hungry/Slider_Hungry") <= hunger);
		Do("frames 500");
		Assert.InRange(Bar("AtrriPlane/Hungry/Slider_Hungry") - hunger, 0.13f, 0.151f);
	}

	[Fact]
	public void DrinkingAtTheWaterQuenchesThirst()
	{
		Start();
		// The drink button exists only near the water, and 5 units counts as near.
		Assert.Null(Ui("Drink"));
		WalkTo("Water", 5f);
		float thirst = Bar("AtrriPlane/Thirsty/Slider_Thirsty");
		Do("tap Drink", "frames 1");
		Assert.True(Ui("Drink/CD").GetComponent<UISprite>().enabled);
		Assert.False(Answers("Drink"));
		Do("frames 200");
		// Each drink adds 0.15 thirst within 200 frames; the second drink, taken after the speed
		// button is tapped, adds the same amount.
		Assert.Equal(thirst + 0.15f, Bar("AtrriPlane/Thirsty/Slider_Thirsty"), 3);
		Do("tap SpeedCtrl_Btn", "tap Drink", "frames 200");
		Assert.Equal(thirst + 0.3f, Bar("AtrriPlane/Thirsty/Slider_Thirsty"), 3);
	}

	[Fact]
	public void FindingTheMateMakesItAPetAndIsRestored()
	{
		Start();
		WalkTo("PetLover", 3f);
		Do("tap FindLover", "frames 1");
		Assert.Equal("25", Sprite("Pets/lover"));
		Assert.True(GameObject.Find("PetLover").GetComponent<SnakePet>().enabled);
		Assert.Null(GameObject.Find("PetLover/LoverSign"));
		// Escape quits the game, and the second Start must rebuild the mate as a pet, so finding
		// it is kept in the save.
		Do("key Escape", "frames 1");
		Start();
		Assert.Equal("25", Sprite("Pets/lover"));
		Assert.True(GameObject.Find("PetLover").GetComponent<SnakePet>().enabled);
	}

	[Fact]
	public void PetsFollowThePlayerAndBiteItsPrey()
	{
		// A findlover value of 1 starts the game with the mate already a pet. The pet must come
		// within 10 units in 600 frames, and hp below 58 means damage beyond the player's single
		// 2-point bite, so the pet has bitten too.
		Start(("findlover", 1));
		Do("tap SpeedCtrl_Btn");
		WalkTo("ChickenEnemy", 9f);
		Until(() => Vector3.Distance(GameObject.Find("PetLover").transform.position, Player.position) < 10f, 600);
		Assert.True(Vector3.Distance(GameObject.Find("PetLover").transform.position, Player.position) < 10f);
		Do("tap Bite_Btn", "frames 120");
		Assert.True(GameObject.Find("ChickenEnemy").GetComponent<AnimalStatus>().hp < 58);
	}

	[Theory]
	[InlineData("ChickenEnemy", "run")]
	[InlineData("RabbitEnemy", "hop")]
	[InlineData("StagEnemy", "run")]
	[InlineData("CrocoEnemy", "run")]
	[InlineData("ElephantEnemy", "amble")]
	[InlineData("HippoEnemy", "run")]
	public void EnemiesWanderChaseAndAttack(string animal, string chase)
	{
		Start();
		Vector3 start = GameObject.Find(animal).transform.position;
		// An enemy idles for more than 30 frames before it wanders, which is why the start
		// position is checked twice.
		Do("frames 30");
		Assert.Equal(start, GameObject.Find(animal).transform.position);
		Do("frames 170");
		Assert.NotEqual(start, GameObject.Find(animal).transform.position);
		Do("tap SpeedCtrl_Btn");
		WalkTo(animal, 25f);
		Do("frames 1");
		Assert.True(Playing(animal, chase));
		WalkTo(animal, 7f);
		float life = GameManager.instance.cur_Life;
		// For every kind of animal, the first hit must land within 400 frames and cost between 21
		// and 25 life.
		Until(() => GameManager.instance.cur_Life < life, 400);
		Assert.InRange(life - GameManager.instance.cur_Life, 21f, 25f);
	}

	[Fact]
	public void ThirstAndHungerFallAndLifeRegrows()
	{
		Start();
		// Thirst and hunger drop by 0.01 every 300 frames: both are still 0.5 at frame 295 and
		// 0.49 at frame 305.
		Do("frames 295");
		Assert.Equal(0.5f, Bar("AtrriPlane/Thirsty/Slider_Thirsty"));
		Do("frames 10");
		Assert.Equal(0.49f, Bar("AtrriPlane/Thirsty/Slider_Thirsty"), 4);
		Assert.Equal(0.49f, Bar("AtrriPlane/Hungry/Slider_Hungry"), 4);
		// Life is expected to stay full through a run of more than 7000 frames while thirst is
		// still above zero.
		Do("tap SpeedCtrl_Btn", "stick 1 0", "frames 20", "stick 0 1", "frames 7000", "stick 0 0");
		Assert.Equal(1f, Bar("AtrriPlane/Life/Slider_Life"));
		// At 0.01 per 300 frames, 0.49 takes 14,700 frames to empty, and hunger empties at the
		// same time. Life should then read 130 of 150 and keep falling, to between 110 and 130
		// eight seconds later.
		Until(() => Bar("AtrriPlane/Thirsty/Slider_Thirsty") == 0f, 16000);
		Assert.Equal(0f, Bar("AtrriPlane/Hungry/Slider_Hungry"));
		Assert.Equal(130 / 150f, Bar("AtrriPlane/Life/Slider_Life"), 4);
		Do("frames 480");
		Assert.InRange(GameManager.instance.cur_Life, 110f, 130f);
	}

	[Fact]
	public void DeathCountsAndRespawnsAtTheStart()
	{
		Start();
		Do("tap SpeedCtrl_Btn");
		WalkTo("ChickenEnemy", 7f);
		// The chicken is left to kill the player. The death clip, the DeadCount and an
		// interstitial ad are expected within two frames.
		Until(() => GameManager.instance.cur_Life == 0, 1500);
		Do("frames 2");
		Assert.True(Playing("Player", "death"));
		Assert.Equal(1, PlayerPrefs.GetInt("DeadCount"));
		Assert.Contains("ad: show INTERSTITIAL at MIDDLE_BOTTOM", Screen.ToString());
		Do("frames 30");
		Assert.InRange(Ui("DeathMask").GetComponent<UISprite>().alpha, 0.1f, 0.9f);
		// During the fade the joystick is removed. After 200 more frames the player is back at
		// (393, 75, 393) with full life and the joystick.
		Assert.Null(GameObject.Find("Move_Turn_Joystick"));
		Do("frames 200");
		Assert.Equal(new Vector3(393f, 75f, 393f), Player.position);
		Assert.Equal(1f, Bar("AtrriPlane/Life/Slider_Life"));
		Assert.Null(Ui("DeathMask"));
		Assert.NotNull(GameObject.Find("Move_Turn_Joystick"));
	}

	[Fact]
	public void ReachingTheExpTargetRaisesTheLevelAndGivesAPet()
	{
		// Level 4's exp target is 1000 + 375 × 3 = 2125. The 100 exp from the a0 achievement
		// (which AniamlsCount 2 unlocks) lifts 2124 past that target. So level 5 follows, with max
		// life 150 + 30 × 4 = 270 and, because a mate exists, the first pet.
		Start(("Level", 4), ("curexp", 2124), ("findlover", 1), ("AniamlsCount", 2));
		Do("frames 2");
		Assert.Equal("5", Text("AtrriPlane/Level/Label"));
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.NotNull(GameObject.Find("LevelUpFX(Clone)"));
		Assert.NotNull(GameObject.Find("Pet(Clone)"));
		Assert.Equal("25", Sprite("Pets/pet1"));
		Assert.Contains("ad: show INTERSTITIAL at MIDDLE_BOTTOM", Screen.ToString());
		Do("tap AtrriPlane/Setting", "frames 1");
		Assert.Equal("/ 270", Text("SettingPlane/content_Tab1/MaxLife"));
		Assert.Equal("4", Text("SettingPlane/content_Tab1/Attack"));
	}

	[Fact]
	public void SettingsPanelOpensOnItsTabsAndCloses()
	{
		Start(("AniamlsCount", 2));
		Do("frames 1", "tap AtrriPlane/Setting", "frames 1");
		Assert.Equal("28", Sprite("AtrriPlane/Setting"));
		Assert.NotNull(Ui("SettingPlane/content_Tab1"));
		// The red channel marks the chosen tab, 1 for the selected one and 0.39 for the others,
		// while the panel's sprite changes with the tab.
		Assert.Equal(("29", 1f, 0.39f), (Sprite("SettingPlane"), Ui("SettingPlane/tab1").GetComponent<UISprite>().color.r, Ui("SettingPlane/tab2").GetComponent<UISprite>().color.r));
		Do("tap SettingPlane/tab3");
		Assert.Null(Ui("SettingPlane/content_Tab1"));
		Assert.NotNull(Ui("SettingPlane/content_Tab3"));
		Assert.Equal(("34", 1f), (Sprite("SettingPlane"), Ui("SettingPlane/tab3").GetComponent<UISprite>().color.r));
		Do("tap AtrriPlane/Setting");
		Assert.Equal("27", Sprite("AtrriPlane/Setting"));
		Assert.Null(Ui("SettingPlane"));
		// Tapping AchievementInfo opens the panel on its fourth tab and hides the notice.
		Do("tap AchievementInfo");
		Assert.NotNull(Ui("SettingPlane/content_Tab4"));
		Assert.Null(Ui("AchievementInfo"));
	}

	[Fact]
	public void StatusPageShowsThePlayersFigures()
	{
		Start(("findlover", 1));
		Do("tap AtrriPlane/Setting", "frames 1");
		const string page = "SettingPlane/content_Tab1/";
		// At level 1 with a mate, half hunger and thirst read "50 %", full stamina reads "100 %",
		// and the mate's attack equals the player's 2. The first pet slot still shows its empty
		// mark.
		Assert.Equal(new[] { "1", "150", "/ 150", "50 %", "50 %", "100 %", "0", "/ 1000", "2" },
			Array.ConvertAll(new[] { "Level", "Life", "MaxLife", "Hunger", "Thirst", "Stamina", "Exp", "MaxExp", "Attack" }, l => Text(page + l)));
		Assert.Equal("ATTACK : 2", Text(page + "Mate/Label"));
		Assert.Null(Ui(page + "Mate_NA"));
		Assert.NotNull(Ui(page + "Pet1_NA"));
	}

	[Fact]
	public void AchievementUnlocksOnceAndStaysDone()
	{
		Start(("AniamlsCount", 2));
		// Two animals meet a0's goal: its Done mark shows, 100 exp is added, a0_Completed is set
		// and a native ad is requested. After a restart the exp is still 100 and the notice stays
		// hidden, so the reward is paid only once.
		Do("frames 2");
		Assert.NotNull(Ui("AchievementInfo"));
		Do("tap AchievementInfo");
		Assert.NotNull(Ui("SettingPlane/content_Tab4/a0/Done"));
		Assert.Null(Ui("SettingPlane/content_Tab4/a0/Undone"));
		Assert.NotNull(Ui("SettingPlane/content_Tab4/a3/Undone"));
		Assert.Equal("2", Text("SettingPlane/content_Tab4/a0/Number"));
		Assert.Equal(100f, GameManager.instance.cur_Exp);
		Assert.Equal(1, PlayerPrefs.GetInt("a0_Completed"));
		Assert.Contains("ad: show NATIVE at UI_POP_PURCHASECOMPLETECLOSE", Screen.ToString());
		Do("key Escape", "frames 1");
		Start();
		Do("frames 2");
		Assert.Equal(100f, GameManager.instance.cur_Exp);
		Assert.Null(Ui("AchievementInfo"));
	}

	[Fact]
	public void PauseStopsAndRestartsTime()
	{
		Start();
		Do("tap Pause");
		Assert.Equal("38", Sprite("Pause"));
		Assert.Contains("ad: show INTERSTITIAL at MIDDLE_MIDDLE", Screen.ToString());
		float time = Time.time;
		// While paused, Time.time holds still and 60 frames of stick leave the player at z 393.
		// After unpausing, 60 frames carry the player past 394.
		Do("stick 0 1", "frames 60");
		Assert.Equal((time, 393f), (Time.time, Player.position.z));
		Do("tap Pause", "frames 60");
		Assert.Equal("37", Sprite("Pause"));
		Assert.True(Player.position.z > 394f);
	}

	[Fact]
	public void GiftAsksForTheStorePage()
	{
		Start();
		Assert.True(Said(() => Do("tap Gift"), "ad: open the store page"));
	}

	[Theory]
	[InlineData("Escape")]
	[InlineData("Home")]
	public void BackKeyQuitsAndSavesProgress(string key)
	{
		Start(("AniamlsCount", 2), ("StagsCount", 3));
		// Escape and Home both quit the game. The next Start must find the 100 exp from a0 and
		// both counts still saved.
		Do("frames 2", "key " + key, "frames 1");
		Assert.True(Engine.Quitted);
		Start();
		Do("tap AtrriPlane/Setting", "frames 1");
		Assert.Equal("100", Text("SettingPlane/content_Tab1/Exp"));
		Assert.Equal((2, 3, 1), (GameManager.instance.animals_Count, GameManager.instance.stags_Count, PlayerPrefs.GetInt("a0_Completed")));
	}

	[Fact]
	public void EffectsAreRemovedFiveSecondsAfterTheyStart()
	{
		Start();
		// Venom is tapped with no animal near, so only its effect is timed: the effect is present
		// 300 frames after the tap and gone by frame 302.
		Do("tap VenomBite_Btn", "frames 1");
		Do("frames 299");
		Assert.NotNull(GameObject.Find("VenomFX(Clone)"));
		Do("frames 2");
		Assert.Null(GameObject.Find("VenomFX(Clone)"));
	}

	[Fact]
	public void BordersSitAtTheScreensBottomCorners()
	{
		Start();
		// With a 60-degree field of view and points 8 units ahead, the half height is 8 · tan 30°
		// ≈ 4.62 and the half width is 4.62 · 800/480 ≈ 7.70. So the bottom corners lie at x 393 ∓
		// 7.70 and y 80 − 4.62 ≈ 75.38.
		float x = 8f * MathF.Tan(MathF.PI / 6f) * 800f / 480f, y = 80f - 8f * MathF.Tan(MathF.PI / 6f);
		Vector3 left = GameObject.Find("BorderLeft").transform.position, right = GameObject.Find("BorderRight").transform.position;
		Assert.True(Vector3.Distance(left, new Vector3(393f - x, y, 391f)) < 0.01f);
		Assert.True(Vector3.Distance(right, new Vector3(393f + x, y, 391f)) < 0.01f);
	}

	[Fact]
	public void RenderQueueIsSetOnceOnTheSharedMaterial()
	{
		Start();
		GameObject water = GameObject.Find("Water");
		// The value 30000 is written to the shared material, after which the script switches
		// itself off.
		Assert.Equal(30000, water.GetComponent<Renderer>().sharedMaterial.renderQueue);
		Assert.False(water.GetComponent<SetRenderQueue>().enabled);
	}
}
