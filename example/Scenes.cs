// The example host's two scenes, built in code in place of the engine's scene files: only the
// objects, names, tags, layers, components and inspector values that the scripts look up or are
// handed. Effects, sounds and corpses are blank placeholders; prefabs stay out of the scene.
using System;
using UnityEngine;

public static class Scenes
{
	const int UiLayer = 5, AnimalLayer = 8;
	public static readonly Vector3 PlayerStart = new Vector3(393f, 75f, 393f);
	static GameObject uiRoot;

	/// <summary>Scene 0: the loading screen.</summary>
	public static void Loading()
	{
		uiRoot = Obj("UI Root", null, Vector3.zero, UiLayer);
		var loading = new GameObject("Loading").AddComponent<Loading>();
		loading.slider = Widget<UISlider>("Slider").transform;
		loading.percetage = Widget<UILabel>("Percentage").transform;
		Obj("Main Camera", null, Vector3.zero).tag = "MainCamera";
	}

	/// <summary>Scene 1: the game. The GameManager comes first, so that its Start runs first.</summary>
	public static void Game()
	{
		var gm = new GameObject("GameManager").AddComponent<GameManager>();
		GameObject camera = Obj("Main Camera", null, PlayerStart + new Vector3(0, 5, -10));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		GameObject player = Obj("Player", null, PlayerStart);
		player.tag = "Player";
		camera.AddComponent<SmoothFollow>().target = player.transform;
		player.AddComponent<Animation>();
		Box(player, 2, false);
		var bites = player.AddComponent<InteractionManger>();
		player.AddComponent<CtrlManager>();
		bites.bite_layer = 1 << AnimalLayer;
		bites.musicEffects = Clips();
		bites.venom_FX = Effect("VenomFX");
		bites.venomPoint = Obj("VenomPoint", player.transform, new Vector3(0, 0, 1)).transform;
		bites.unlock_FX = gm.unlock_FX = Effect("UnlockFX");
		bites.love_FX = Effect("LoveFX");
		GameObject stick = Obj("Move_Turn_Joystick", null, Vector3.zero);
		stick.AddComponent<EasyJoystick>().speed = new Vector2(90, 2);

		uiRoot = Obj("UI Root", null, Vector3.zero, UiLayer);
		foreach (string bar in new[] { "Life", "Thirsty", "Hungry", "Stamina", "Exp" })
			Widget<UISlider>("AtrriPlane/" + bar + "/Slider_" + bar);
		Widget<UILabel>("AtrriPlane/Level/Label");
		Button("AtrriPlane/Setting", "27");
		GameObject settingPlane = Widget<UISprite>("SettingPlane").gameObject;
		var settings = settingPlane.AddComponent<SettingControl>();
		settings.tab1 = Button("SettingPlane/tab1", null);
		settings.tab2 = Button("SettingPlane/tab2", null);
		settings.tab3 = Button("SettingPlane/tab3", null);
		settings.tab4 = Button("SettingPlane/tab4", null);
		settings.content_Tab1 = UI("SettingPlane/content_Tab1");
		settings.content_Tab2 = UI("SettingPlane/content_Tab2");
		settings.content_Tab3 = UI("SettingPlane/content_Tab3");
		settings.content_Tab4 = UI("SettingPlane/content_Tab4");
		const string status = "SettingPlane/content_Tab1/";
		var monitor = settings.content_Tab1.AddComponent<SettingMonitor>();
		monitor.level = Widget<UILabel>(status + "Level");
		monitor.health1 = Widget<UILabel>(status + "Life");
		monitor.health2 = Widget<UILabel>(status + "MaxLife");
		monitor.hunger = Widget<UILabel>(status + "Hunger");
		monitor.thirst = Widget<UILabel>(status + "Thirst");
		monitor.stamina = Widget<UILabel>(status + "Stamina");
		monitor.exp1 = Widget<UILabel>(status + "Exp");
		monitor.exp2 = Widget<UILabel>(status + "MaxExp");
		monitor.attack = Widget<UILabel>(status + "Attack");
		monitor.Mate = Row(status + "Mate");
		monitor.Pet1 = Row(status + "Pet1");
		monitor.Pet2 = Row(status + "Pet2");
		monitor.Mate_NA = Row(status + "Mate_NA");
		monitor.Pet1_NA = Row(status + "Pet1_NA");
		monitor.Pet2_NA = Row(status + "Pet2_NA");
		var achievements = uiRoot.AddComponent<AchievementManager>();
		achievements.all_num = new UILabel[10];
		achievements.all_do = new GameObject[10];
		achievements.all_undo = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			string goal = "SettingPlane/content_Tab4/a" + i + "/";
			achievements.all_num[i] = Widget<UILabel>(goal + "Number");
			achievements.all_do[i] = Widget<UISprite>(goal + "Done").gameObject;
			achievements.all_undo[i] = Widget<UISprite>(goal + "Undone").gameObject;
		}
		achievements.aInfo = settings.aInfo = Button("AchievementInfo", null);
		Widget<UISlider>("EnemyLife/Slider");
		Widget<UILabel>("EnemyLife/Name");
		Button("SpeedCtrl_Btn", null);
		foreach (string bite in new[] { "Bite_Btn", "VenomBite_Btn", "Drink" })
		{
			Button(bite, null);
			Widget<UISprite>(bite + "/CD").enabled = false;
		}
		Button("Eat", null);
		Widget<UISlider>("Eat/Slider_Eat");
		Button("FindLover", null);
		foreach (string icon in new[] { "lover", "pet1", "pet2" })
			Widget<UISprite>("Pets/" + icon);
		Button("Pause", "37");
		Button("Gift", null);
		gm.deathMask = Widget<UISprite>("DeathMask").gameObject;

		gm.mapCam = Obj("MapCam", null, PlayerStart + new Vector3(0, 100, 0));
		gm.mapCam.AddComponent<Camera>();
		gm.joyStick = stick;
		gm.levelUp_FX = Effect("LevelUpFX");
		gm.light_FX = Effect("LightFX");
		gm.hunt_FX = Effect("BloodFX");
		gm.lightPoint = Obj("LightPoint", player.transform, Vector3.zero).transform;
		gm.hurtPoint = Obj("HurtPoint", player.transform, Vector3.zero).transform;
		gm.musicEffects = Clips();
		GameObject pet = new GameObject("Pet") { tag = "SnakePets" };
		pet.AddComponent<Animation>();
		pet.AddComponent<SnakePet>().bite_layer = 1 << AnimalLayer;
		gm.Pet = Engine.Prefab(pet);

		Obj("Spawner", null, Vector3.zero);
		Animal("Chicken", 60, 0, a => a.AddComponent<ChickenEnemy>().Myself = a.transform);
		Animal("Rabbit", 20, 60, a => a.AddComponent<RabbitEnemy>().Myself = a.transform);
		Animal("Stag", 100, 120, a => a.AddComponent<StagEnemy>().Myself = a.transform);
		Animal("Croco", 200, 180, a => a.AddComponent<CrocoEnemy>().Myself = a.transform);
		Animal("Elephant", 200, 240, a => a.AddComponent<ElephantEnemy>().Myself = a.transform);
		Animal("Hippo", 200, 300, a => a.AddComponent<HippoEnemy>().Myself = a.transform);

		GameObject water = Obj("Water", null, Around(90, 20));
		water.tag = "Water";
		Box(water, 10, false);
		water.AddComponent<Renderer>().sharedMaterial = new Material();
		water.AddComponent<SetRenderQueue>().runOnlyOnce = true;
		GameObject lover = Obj("PetLover", null, Around(270, 15));
		lover.tag = "SnakePets";
		Box(lover, 6, true);
		lover.AddComponent<Animation>();
		var loverPet = lover.AddComponent<SnakePet>();
		loverPet.bite_layer = 1 << AnimalLayer;
		loverPet.enabled = false;
		Obj("LoverSign", lover.transform, new Vector3(0, 2, 0));
		Obj("BorderLeft", null, Vector3.zero).AddComponent<bord>().type = 1;
		Obj("BorderRight", null, Vector3.zero).AddComponent<bord>().type = 2;
	}

	/// <summary>A point on the ground at the given bearing and distance from the player's start.</summary>
	public static Vector3 Around(float degrees, float distance)
	{
		return PlayerStart + Quaternion.Euler(0, degrees, 0) * Vector3.forward * distance;
	}

	static void Animal(string kind, int hp, float degrees, Action<GameObject> addScript)
	{
		Obj(kind + "Spawner", GameObject.Find("Spawner").transform, Around(degrees, 50));
		GameObject animal = Obj(kind + "Enemy", null, Around(degrees, 45), AnimalLayer);
		addScript(animal);
		animal.AddComponent<Animation>();
		GameObject corpse = new GameObject(kind) { tag = "DeadBody" };
		Box(corpse, 20, true);
		var life = animal.AddComponent<AnimalStatus>();
		life.hp = hp;
		life.deadbody = new[] { Engine.Prefab(corpse) };
		animal.AddComponent<EnemyStaLife>().life = hp;
		Box(animal, 3, false);
	}

	static GameObject Obj(string name, Transform parent, Vector3 localPosition, int layer = 0)
	{
		var o = new GameObject(name) { layer = layer };
		o.transform.parent = parent;
		o.transform.localPosition = localPosition;
		return o;
	}

	static void Box(GameObject o, float size, bool trigger)
	{
		var box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
	}

	static AudioClip[] Clips() { return new[] { new AudioClip(), new AudioClip(), new AudioClip() }; }

	static Transform Effect(string name)
	{
		var effect = new GameObject(name);
		effect.AddComponent<SM_destroyThisTimed>();
		return Engine.Prefab(effect).transform;
	}

	/// <summary>An object under UI Root, made with the objects on its path that are not there yet.</summary>
	static GameObject UI(string path)
	{
		Transform t = uiRoot.transform;
		foreach (string part in path.Split('/'))
			t = t.Find(part) ?? Obj(part, t, Vector3.zero, UiLayer).transform;
		return t.gameObject;
	}

	static T Widget<T>(string path) where T : Component, new() { return UI(path).AddComponent<T>(); }

	static GameObject Button(string path, string sprite)
	{
		GameObject button = UI(path);
		button.AddComponent<UISprite>().spriteName = sprite;
		button.AddComponent<BoxCollider>();
		return button;
	}

	static GameObject Row(string path)
	{
		Widget<UISlider>(path + "/Slider");
		Widget<UILabel>(path + "/Label").text = path.EndsWith("_NA") ? "N/A" : "";
		return UI(path);
	}
}
