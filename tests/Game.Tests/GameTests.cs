/*
 * Plays the main game scene on the stub host. LoadGame builds the scene by hand, with ship prefabs
 * for every plane type and a prefab for each Preloader field; helpers make items, bullets and
 * enemies, input is faked through Input.mousePosition and the Fire1 axis, and Hit delivers trigger
 * messages directly. Each test then steps frames or seconds and checks ship, score, item, buff and
 * enemy state.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests : TestBase
{
	/// <summary>
	/// Padded with spaces so Contains(" " + name + " ") matches whole names only: " Core " is
	/// found, " Cor " is not.
	/// </summary>
	const string Items = " Core Zem1 Zem2 Zem3 Zem4 SuperShot DoubleCore DoubleScore Shield ChargeBp CallBombard RecoveryHp PowerUp ScoreBronze ScoreSilver ScoreGold ";
	/// <summary>
	/// Set by the scene-load callback, so it holds item prefabs only after LoadGame's scene has
	/// loaded.
	/// </summary>
	Preloader pre;

	// MainGameScene as the host loads it: camera, spawn point, the ship list, controller and prefab holder (its prefabs set);
	// a logged-in game starts from the lobby's start request.
	void LoadGame(bool loggedIn, int shipIdx)
	{
		// A null token is the guest case; shipIdx is read only when logged in.
		Global.AccountInfo.AccessToken = loggedIn ? "token" : null;
		if (loggedIn)
		{
			Global.PlayerInfo.OnInit(new RES_INIT());
			Global.PlayerInfo.CurrentMainShip = Global.PlayerInfo.Inventory.FindMainShip(shipIdx);
		}
		// Set before either path loads the scene, so both the guest load and the start request
		// build the same objects.
		UnityHost.OnSceneLoad = name =>
		{
			Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
			Make("PlayerSpawnPos").transform.position = new Vector3(0, 0, -300);
			PlayerControlMgr mgr = Make("PlayerControlMgr", null, typeof(PlayerControlMgr)).GetComponent<PlayerControlMgr>();
			mgr.playerPrefabList = new List<GameObject>();
			foreach (MAIN_PLANE_TYPE t in System.Enum.GetValues(typeof(MAIN_PLANE_TYPE))) mgr.playerPrefabList.Add(Ship(t));
			Make("GameController", null, typeof(GameController));
			pre = Make("Preloader", null, typeof(Preloader)).GetComponent<Preloader>();
			// Every public instance field declared on Preloader gets a prefab named after it;
			// names in Items also get an ItemBehavior with a TakeFx prefab.
			foreach (FieldInfo f in typeof(Preloader).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) f.SetValue(pre, Prefab(f.Name, Items.Contains(" " + f.Name + " ")));
		};
		if (loggedIn) QUseNetworkHelper.Get.SendStart(new REQ_START());
		else Application.LoadLevel("MainGameScene");
	}

	static GameObject Ship(MAIN_PLANE_TYPE type)
	{
		// Tagged Player so Player() finds the spawned ship; 3 HP, hurt by objects tagged Enemy.
		GameObject p = UnityHost.CreatePrefab(type.ToString());
		p.tag = "Player";
		PlayerBehavior b = p.AddComponent<PlayerBehavior>();
		b.planeType = type;
		b.targetRenderer = Make("Body", p, typeof(MeshRenderer)).GetComponent<Renderer>();
		b.riskShot = Make("RiskShot", p);
		b.riskShot.SetActive(false);
		b.airBombing = UnityHost.CreatePrefab("AirBombing");
		p.AddComponent<BoxCollider>().size = new Vector3(20, 20, 20);
		DamageInfo d = p.AddComponent<DamageInfo>();
		d.maxHp = 3;
		d.attackerTags = new[] { "Enemy" };
		p.AddComponent<PlayerBombInfo>();
		GameObject bomb = UnityHost.CreatePrefab("Bomb");
		bomb.AddComponent<PlayerBombBehavior>();
		Make("Blast", bomb, typeof(ParticleObject));
		p.AddComponent<PlayerBomb>().bombPrefab = bomb;
		p.AddComponent<InputController>();
		p.AddComponent<SubWeaponEquip>();
		// childLeft sits 60 left of the ship and carries the Wingman: with the ship at x 100 the
		// wingman rests at x 40 (J32).
		Make("Wingman", Make("childLeft", p), typeof(FollowObject)).transform.parent.localPosition = new Vector3(-60, 0, 0);
		Make("RiskArea", p, typeof(RiskArea), typeof(SphereCollider));
		return p;
	}

	static GameObject Prefab(string name, bool item)
	{
		GameObject p = UnityHost.CreatePrefab(name);
		// Every prefab gets a tk2dTextMesh child named Text.
		Make("Text", p, typeof(tk2dTextMesh));
		if (item) p.AddComponent<ItemBehavior>().itemTakeFx = UnityHost.CreatePrefab("TakeFx");
		return p;
	}

	static GameObject Player() { return GameObject.FindWithTag("Player"); }

	static GameObject StunnerPanel()
	{
		GameObject stunner = Make("BossStunnerPanel");
		Make("BossStunnerButton", stunner); Make("BossStunnerGauge", stunner);
		stunner.AddComponent<BossStunnerPanel>();
		return stunner;
	}

	// how far a 64-pixel drag to the right moves the ship
	static float Drag(GameObject ship)
	{
		float x = ship.transform.position.x;
		// Press at (100,100), move 64 pixels right on the next frame, release on a third; in the
		// open this moves the ship 72 units (J31), in a slow zone 36.
		Input.mousePosition = new Vector3(100, 100, 0);
		UnityHost.SetAxis("Fire1", 1); UnityHost.Frame();
		Input.mousePosition = new Vector3(164, 100, 0); UnityHost.Frame();
		UnityHost.SetAxis("Fire1", 0); UnityHost.Frame();
		return ship.transform.position.x - x;
	}

	static void Tap()
	{
		// Press and release on two frames at the current mouse position; two in a row make a
		// double tap.
		UnityHost.SetAxis("Fire1", 1); UnityHost.Frame();
		UnityHost.SetAxis("Fire1", 0); UnityHost.Frame();
	}

	// an object hit by another: the trigger as the host's physics delivers it
	static void Hit(GameObject target, GameObject other) { target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }

	static GameObject Bullet(float damage, string tag = "PlayerBullet")
	{
		// Defaults to a player bullet; its DamageInfo damage is what the target loses.
		GameObject b = Make("Bullet", null, typeof(BoxCollider), typeof(DamageInfo));
		b.tag = tag;
		b.GetComponent<DamageInfo>().damage = damage;
		return b;
	}

	GameObject Item(GameObject prefab, int id, Vector3 pos)
	{
		// id picks the in-game item data: in these tests 1 is a Core, 3 a Zem2, 13 a PowerUp.
		GameObject go = Global.PrefabMgr.Spawn(prefab.transform);
		go.GetComponent<ItemBehavior>().InGameDataId = id;
		go.transform.position = pos;
		return go;
	}

	static GameObject Enemy(int hp, int score, int spawnId, int formation)
	{
		GameObject p = UnityHost.CreatePrefab("Enemy");
		p.tag = "Enemy";
		p.AddComponent<BoxCollider>();
		p.AddComponent<DamageInfo>();
		// A kill adds RewardInfo's Score 20 to the game score (J34), not the ability's 50.
		p.AddComponent<EnemyInfo>().EnemyAbility = new QDataEnemyAbility { HP = hp, BodyDamage = 1, Score = score };
		p.AddComponent<EnemyDamageHandler>().targetRenderers = new Renderer[0];
		EnemyBaseBehavior e = p.AddComponent<EnemyBaseBehavior>();
		// spawnId and formation size feed the sweep bonus: four kills under one id with formation
		// 4 complete it.
		e.enemySpawnID = spawnId;
		e.enemyMaxCount = formation;
		RewardInfo r = p.AddComponent<RewardInfo>();
		r.lootCount = 1;
		r.Score = 20;
		// The prefab is spawned once through PrefabMgr at (100, 0, 200) and the spawned copy is
		// returned.
		GameObject go = Global.PrefabMgr.Spawn(p.transform);
		go.transform.position = new Vector3(100, 0, 200);
		return go;
	}

	[Fact]
	public void J30_GameSetUpSpawnsShipGivesStoreBuffsAndPowerUpChangesShip()
	{
		LoadGame(false, 3);	// a guest who never logged in: nothing is saved yet
		StunnerPanel();
		UnityHost.Frames(3);
		GameInfo info = Global.PlayerInfo.GameInfo;
		// As a guest no ship is chosen, so the game flies Saver1 with no magnet buff.
		Assert.Equal(MAIN_PLANE_TYPE.Saver1, Player().GetComponent<PlayerBehavior>().planeType);
		Assert.Equal(new[] { MAIN_PLANE_TYPE.Saver1 }, info.UsedMainShip);
		Assert.False(BuffInfo.HasBuff(Player(), BuffInfo.Buff_Type.Magnetic));

		QUseNetworkHelper.IsMagneticRange = true;	// a magnet spent on the start
		PlayerPrefs.SetString("ItemHyperBooster", "2");	// held items that the game spends itself are on from the start
		PlayerPrefs.SetString("ItemBossBomb", "1");
		PlayerPrefs.SetString("ItemScoreBonus", "1");	// held items that the start spends
		PlayerPrefs.SetString("ItemRiskControl", "2");
		// Logged in with ship 3 through the start request: the start spends one score bonus (1 →
		// 0) and one risk control (2 → 1), and the score bonus lifts 1000 points to 1100 in the
		// total.
		LoadGame(true, 3);
		info = Global.PlayerInfo.GameInfo;
		Assert.Equal("0", PlayerPrefs.GetString("ItemScoreBonus"));
		Assert.Equal("1", PlayerPrefs.GetString("ItemRiskControl"));
		info.CurrentScore = 1000;
		Assert.Equal(1100, info.CalculateTotalScore());
		HyperBoosterPanel booster = Make("HyperBoosterPanel", null, typeof(HyperBoosterPanel)).GetComponent<HyperBoosterPanel>();
		booster.infoMsg = Label<UILabel>("Info", booster.gameObject);
		GameObject slots = Make("ItemSlots");
		foreach (string s in new[] { "BossStunner", "HyperBooster", "Magnetic", "SaveShield", "Bomb" }) Make("Slot " + s, slots);
		slots.AddComponent<ItemSlotHandler>();
		GameObject stunner = StunnerPanel();
		UnityHost.Frames(3);
		GameObject ship = Player();
		Assert.Equal(MAIN_PLANE_TYPE.Shooter1, ship.GetComponent<PlayerBehavior>().planeType);
		// Shooter1 spawns at the spawn point with a magnet range of 300; only the slots of active
		// buffs are shown.
		Assert.Equal(new Vector3(0, 0, -300), ship.transform.position);
		Assert.True(BuffInfo.HasBuff(ship, BuffInfo.Buff_Type.CrisisManagement));
		Assert.True(BuffInfo.HasBuff(ship, BuffInfo.Buff_Type.Magnetic));
		Assert.Equal(300f, info.MagneticRange);
		Assert.True(slots.transform.Find("Slot Magnetic").gameObject.activeSelf);
		Assert.False(slots.transform.Find("Slot Bomb").gameObject.activeSelf);
		// The stunner gauge stays hidden until a BossAttackBehavior exists and shows one frame
		// after the boss appears.
		Assert.False(stunner.transform.Find("BossStunnerGauge").gameObject.activeSelf);
		Make("Boss", null, typeof(BossAttackBehavior));
		UnityHost.Frame();
		Assert.True(stunner.transform.Find("BossStunnerGauge").gameObject.activeSelf);
		Assert.True(booster.gameObject.activeSelf);
		// OnHyperBooster turns on stream mode, which is over 6 seconds later and has spent one of
		// the two held boosters (2 → 1).
		booster.SendMessage("OnHyperBooster");
		Assert.True(info.IsStreamMode);
		UnityHost.Advance(6);
		Assert.False(info.IsStreamMode);
		Assert.Equal("1", PlayerPrefs.GetString("ItemHyperBooster"));

		ship.transform.position = new Vector3(50, 0, -200);
		// Three PowerUp items taken at the ship's spot swap the ship: the old one is destroyed and
		// SkyWing2, main ship 5, takes its place and position and keeps CrisisManagement.
		for (int i = 0; i < 3; i++) Hit(Item(pre.PowerUp, 13, ship.transform.position), ship);
		UnityHost.Frames(3);
		GameObject next = Player();
		Assert.False(ship);
		Assert.Equal(MAIN_PLANE_TYPE.SkyWing2, next.GetComponent<PlayerBehavior>().planeType);
		Assert.Equal(new Vector3(50, 0, -200), next.transform.position);
		Assert.True(BuffInfo.HasBuff(next, BuffInfo.Buff_Type.CrisisManagement));
		Assert.Equal(5, next.GetComponent<SubWeaponEquip>().mainShipInfo.Idx);
		Hit(next, Enemy(10, 50, 0, 0));	// the save shield takes one hit
		UnityHost.Frame();
		// The shielded hit leaves HP at 3 and hides the SaveShield slot; the next hit takes HP to
		// 2.
		Assert.Equal(3, next.GetComponent<DamageInfo>().CurrentHp);
		Assert.False(slots.transform.Find("Slot SaveShield").gameObject.activeSelf);
		Hit(next, Enemy(10, 50, 0, 0));
		Assert.Equal(2, next.GetComponent<DamageInfo>().CurrentHp);

		// the result's restart reloads the game on the same game info: only the new scene's objects hear it
		GameObject marker = Make("ContinueMarker");
		for (int i = 1; i <= 3; i++) Label<UISprite>("ICO_PLANE" + i, marker);
		marker.AddComponent<ContinueMarkerHandler>();
		GameObject restart = Make("Restart", null, typeof(BoxCollider), typeof(ResultEventHandler));
		restart.GetComponent<ResultEventHandler>().eventType = ResultEventHandler.EventType.RESTART;
		UnityHost.Frame();
		UICamera.Click(restart);
		UnityHost.Frames(3);
		// GameInfo stays the same object across the restart, while its used-ship list starts over
		// with Shooter1 alone.
		Assert.Same(info, Global.PlayerInfo.GameInfo);
		Assert.Equal(new[] { MAIN_PLANE_TYPE.Shooter1 }, info.UsedMainShip);
		// Every handler left on these events must belong to a live engine object: the cast fails
		// for any other target and a destroyed one reads false, so the old scene's objects must
		// have unhooked.
		foreach (System.Delegate d in new System.Delegate[] { info.OnPlayerPlay, info.OnPause, info.OnBossAppeared, info.OnEndBossStun, info.OnPlayerDied })
			if (d != null) Assert.All(d.GetInvocationList(), h => Assert.True((Object)h.Target));
		NoExceptions();
	}

	/// <summary>
	/// Records the point of the last TappingScreen message; -1,-1 means no tap arrived.
	/// </summary>
	class TapProbe : MonoBehaviour { public Vector2 at = -Vector2.one; void TappingScreen(Vector2 p) { at = p; } }

	[Fact]
	public void J31_MouseMovesShipInsidePlayAreaAndDoubleTapFiresBomb()
	{
		LoadGame(true, 1);
		UnityHost.Frames(3);
		GameObject ship = Player();
		GameObject pet = Make("Pet", null, typeof(PetBehavior));
		// The probe sits on the boss object, which receives TappingScreen; the pet is expected to
		// follow the ship.
		TapProbe boss = Make("Boss", null, typeof(BossAttackBehavior), typeof(TapProbe)).GetComponent<TapProbe>();
		Input.mousePosition = new Vector3(100, 100, 0);
		UnityHost.SetAxis("Fire1", 1); UnityHost.Frame();
		Input.mousePosition = new Vector3(164, 100, 0); UnityHost.Frame();	// 64 of 640 pixels: 72 of 720 units
		Assert.Equal(new Vector3(72, 0, -300), ship.transform.position);
		Assert.Equal(ship.transform.position, pet.transform.position);
		// A point far outside is clamped to the play area's edge, x 320 and z -460.
		Input.mousePosition = new Vector3(900, -2000, 0); UnityHost.Frame();
		Assert.Equal(new Vector3(320, 0, -460), ship.transform.position);
		UnityHost.SetAxis("Fire1", 0); UnityHost.Frame();
		Assert.Equal(-Vector2.one, boss.at);	// a drag is no tap

		Tap(); Tap();	// gauge empty: no bomb
		// The tap point is the last mouse position scaled by 720/640 and 1080/960 and not clamped:
		// 900 → 1012.5, -2000 → -2250.
		Assert.Equal(new Vector2(900 * 720 / 640f, -2000 * 1080 / 960f), boss.at);
		GameInfo info = Global.PlayerInfo.GameInfo;
		Assert.Equal(0, info.UsedPlayerBomb);
		PlayerBombInfo gauge = ship.GetComponent<PlayerBombInfo>();
		// With 100 bomb points a double tap fires one bomb, empties the gauge and gives an
		// ItemShield.
		gauge.IncreaseBp(100);
		UnityHost.Advance(0.5f);
		Tap(); Tap();
		Assert.Equal(1, info.UsedPlayerBomb);
		Assert.Equal(0, gauge.bombPoint);
		Assert.True(BuffInfo.HasBuff(ship, BuffInfo.Buff_Type.ItemShield));
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
		UnityHost.Advance(0.5f);
		// Half a second later the gauge is still empty, so this double tap fires nothing.
		Tap(); Tap();
		Assert.Equal(1, info.UsedPlayerBomb);
		UnityHost.Advance(3);
		Assert.Null(GameObject.Find("Bomb(Clone)"));	// gone with its last blast
		NoExceptions();
	}

	[Fact]
	public void J32_GuidedBulletHomesAheadAndTrooperWingmanKeepsItsSide()
	{
		LoadGame(true, 1);
		Global.PlayerInfo.CurrentSub = Global.PlayerInfo.Inventory.FindSubShip(1);	// a trooper
		UnityHost.Frames(3);
		GameObject ship = Player(), wing = GameObject.Find("Wingman");
		GameObject ahead = Enemy(100, 10, 0, 0), behind = Enemy(100, 10, 0, 0);
		ahead.transform.position = new Vector3(200, 0, 100);
		behind.transform.position = new Vector3(-50, 0, -250);
		GuidedBullet[] missiles = new GuidedBullet[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject m = Make("Missile", null, typeof(BoxCollider), typeof(GuidedBullet));
			m.transform.position = new Vector3(0, 0, -200);
			missiles[i] = m.GetComponent<GuidedBullet>();
			missiles[i].m_speed = 300;
			missiles[i].friendTags = new List<string> { "Player", "PlayerBullet" };
		}
		UnityHost.Advance(0.3f);
		Assert.Equal(0, missiles[0].transform.position.x, 3);	// not guided before guidStartTime
		UnityHost.Advance(0.5f);
		Assert.True(missiles[0].transform.position.x > 1);	// toward the enemy ahead, not the nearer one behind
		// A hit on the ship, a friend tag, spares the missile; a hit on an enemy removes it.
		Hit(missiles[0].gameObject, ship);
		Hit(missiles[1].gameObject, ahead);
		UnityHost.Frame();
		Assert.True(missiles[0]);
		Assert.False(missiles[1]);
		// By the next check 0.3 + 0.5 + 1.3 = 2.1 seconds and a frame have passed since the
		// missiles were made.
		UnityHost.Advance(1.3f);
		Assert.False(missiles[0]);	// life time over

		ship.transform.position = new Vector3(100, 0, -300);
		UnityHost.Frame();
		Assert.Equal(new Vector3(40, 0, -300), wing.transform.position);	// left of the ship
		behind.SetActive(false);
		UnityHost.Advance(3);	// then it goes for the enemy in view
		// The wingman takes the enemy's x and stands 230 short of its z; once that enemy is
		// despawned it returns to its place 60 left of the ship.
		Assert.Equal(new Vector3(200, 0, 100 - 230), wing.transform.position);
		Global.PrefabMgr.Despawn(ahead);
		UnityHost.Advance(1);
		Assert.Equal(new Vector3(40, 0, -300), wing.transform.position);
		NoExceptions();
	}

	[Fact]
	public void J33_EnemyBodyAndMissilesHitPlayerAndEntryAnimationPlays()
	{
		LoadGame(true, 1);
		UnityHost.Frames(3);
		GameObject ship = Player();
		DamageInfo hp = ship.GetComponent<DamageInfo>();
		GameObject enemy = Enemy(10, 50, 0, 0);
		UnityHost.Frame();
		// One frame after spawning the enemy has its full 10 HP; its body hit then takes the ship
		// from 3 to 2.
		Assert.Equal(10, enemy.GetComponent<DamageInfo>().CurrentHp);
		Hit(ship, enemy);	// its body damage
		Assert.Equal(2, hp.CurrentHp);

		GameObject p = UnityHost.CreatePrefab("Missile");
		p.AddComponent<BoxCollider>();
		p.AddComponent<EnemyMissileBehavior>().missileSpeed = 500;
		// Two missiles from one prefab at z 300: two frames move each 20 toward the ship, the one
		// that hits is gone within a second and the other within the next.
		GameObject hit = Global.PrefabMgr.Spawn(p, new Vector3(0, 0, 300), Quaternion.identity);
		GameObject miss = Global.PrefabMgr.Spawn(p, new Vector3(0, 0, 300), Quaternion.identity);
		UnityHost.Frames(2);
		Assert.Equal(new Vector3(0, 0, 280), hit.transform.position);	// toward the ship below
		Hit(hit, ship);
		UnityHost.Advance(1);
		Assert.False(hit);
		Assert.True(miss);
		UnityHost.Advance(1);
		Assert.False(miss);	// off screen

		GameObject lp = UnityHost.CreatePrefab("Leveling");
		lp.AddComponent<BoxCollider>();
		lp.AddComponent<DamageInfo>().damage = 1;
		lp.AddComponent<EnemyMissileLevelingBehavior>().missileSpeed = 500;
		GameObject lm = Global.PrefabMgr.Spawn(lp, new Vector3(0, 0, 300), Quaternion.identity);
		lm.GetComponent<EnemyMissileLevelingBehavior>().AfterSpawned(1);	// as the pattern that fires it
		UnityHost.Frame();
		// From z 300 to the ship at z -300 is 600, so a slope of 400/600 puts the aim point 400 to
		// the side.
		Vector3 d = lm.transform.position - new Vector3(0, 0, 300);
		Assert.Equal(400f / 600f, d.x / -d.z, 3);	// aimed 400 beside the far ship
		Hit(lm, ship);
		UnityHost.Frame();
		Assert.Equal(1, hp.CurrentHp);
		Assert.False(lm);

		GameObject ap = UnityHost.CreatePrefab("Appear");
		EnemyShipAppearance a = ap.AddComponent<EnemyShipAppearance>();
		a.animationClip = new AnimationClip { name = "In", length = 3 };
		a.child = Make("Model", ap, typeof(Animation));
		a.child.GetComponent<Animation>().clip = a.animationClip;
		ap.AddComponent<EnemyInfo>().SpeedRate = 1.5f;
		GameObject entry = Global.PrefabMgr.Spawn(ap.transform);
		// The clip lasts 3 / 1.5 = 2 seconds, so the entry still plays at 1.5 s and is gone by 2.5
		// s.
		UnityHost.Advance(1.5f);
		Assert.True(entry.GetComponent<EnemyShipAppearance>().isPlaying);
		UnityHost.Advance(1);	// 3 s clip at 1.5 times speed
		Assert.False(entry);
		NoExceptions();
	}

	[Fact]
	public void J34_EnemyDamageKillRewardsSweepBonusAndBossParts()
	{
		LoadGame(true, 1);
		UnityHost.Frames(3);
		GameInfo info = Global.PlayerInfo.GameInfo;
		PlayerBombInfo gauge = Player().GetComponent<PlayerBombInfo>();
		// big deals 100, enough for any 10 HP target in one hit, and is reused throughout.
		GameObject enemy = Enemy(10, 50, 0, 0), big = Bullet(100);
		UnityHost.Frame();
		// 4 damage takes 10 HP to 6 and adds 0.3 bomb points; the next 6 kill the enemy.
		Hit(enemy, Bullet(4));
		Assert.Equal(6, enemy.GetComponent<DamageInfo>().CurrentHp);
		Assert.Equal(0.3f, gauge.bombPoint, 3);
		Assert.NotNull(GameObject.Find("RiderHitParticle(Clone)"));
		Hit(enemy, Bullet(6));
		UnityHost.Frame();
		// The kill adds 20 score, counts one shot down and one combo, and drops three Core items.
		Assert.False(enemy);
		Assert.Equal(20, info.CurrentScore);
		Assert.Equal(1, info.ShootingDown);
		Assert.Equal(1, info.Combo);
		ItemBehavior[] cores = Object.FindObjectsOfType<ItemBehavior>();
		Assert.Equal(3, cores.Length);
		Assert.All(cores, c => Assert.Equal(INGAME_ITEM_CATEGORY.Core, c.IngameItemData.Category));

		// Score 8 × 20 = 160 plus a 150 sweep bonus (3 × 50) makes 310; the bonus also shows as a
		// "150" text and comes with the complete formation under id 7.
		for (int i = 0; i < 4; i++) Hit(Enemy(10, 50, 7, 4), big);	// a whole formation
		for (int i = 0; i < 3; i++) Hit(Enemy(10, 50, 8, 4), big);	// most of another
		UnityHost.Advance(0.3f);
		Assert.Equal(8 * 20 + 3 * 50, info.CurrentScore);
		Assert.Equal(3 * 50, SpawnEnemyMgr.Get.SweepMgr.TotalScoreBonus);
		Assert.Contains("150", System.Array.ConvertAll(Object.FindObjectsOfType<tk2dTextMesh>(), t => t.text));

		GameObject boss = Make("Boss", null, typeof(BossAttackBehavior));
		GameObject[] parts = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// Two boss parts of 5 HP: one big hit disables a part and leaves the boss, the second
			// destroys the boss, counts one boss kill and drains the blood bar from 50 to 0.
			parts[i] = Make("Part" + i, boss, typeof(BoxCollider), typeof(DamageInfo), typeof(BossPartDamageHandler));
			parts[i].GetComponent<DamageInfo>().maxHp = 5;
		}
		BossBloodUI blood = Make("BossBlood", null, typeof(BossBloodUI)).GetComponent<BossBloodUI>();
		blood.m_CurBlood = 50;
		UnityHost.Frame();
		Hit(parts[0], big);
		UnityHost.Frame();
		Assert.False(parts[0].activeSelf);
		Assert.True(boss);
		Hit(parts[1], big);
		UnityHost.Frame();
		Assert.False(boss);
		Assert.Equal(1, info.m_TotalBossOnce);
		Assert.Equal(0, blood.m_CurBlood);

		GameObject rich = Enemy(10, 50, 0, 0);
		// A 100 zem rate with zem table 1 drops a Zem item of Core category with a data id above
		// 1.
		rich.GetComponent<RewardInfo>().lootZemRate = 100;
		rich.GetComponent<RewardInfo>().LootZemId = 1;
		Hit(rich, big);
		Assert.Contains(Object.FindObjectsOfType<ItemBehavior>(), c => c.name.StartsWith("Zem") && c.InGameDataId > 1 && c.IngameItemData.Category == INGAME_ITEM_CATEGORY.Core);

		// The fixed seed gives the same 30 drops from table 1 on each run.
		Random.seed = 1;
		for (int i = 0; i < 30; i++)	// item drops from loot table 1
		{
			RewardInfo loot = Enemy(10, 50, 0, 0).GetComponent<RewardInfo>();
			loot.lootItemRate = 100;
			loot.LootItemId = 1;
			Hit(loot.gameObject, big);
		}
		ItemBehavior[] drops = Object.FindObjectsOfType<ItemBehavior>();
		Assert.Contains(drops, d => d.IngameItemData.Category == INGAME_ITEM_CATEGORY.DoubleCore);
		Assert.Contains(drops, d => d.IngameItemData.Category == INGAME_ITEM_CATEGORY.SuperShot);
		NoExceptions();
	}

	[Fact]
	public void J35_ItemsInMagnetRangeArePulledAndEachCategoryApplies()
	{
		LoadGame(true, 1);
		UnityHost.Frames(3);
		GameObject ship = Player();
		GameInfo info = Global.PlayerInfo.GameInfo;
		DamageInfo hp = ship.GetComponent<DamageInfo>();
		Vector3 at = ship.transform.position;
		// The Core 40 units away is pulled in and taken within five frames; the Zem2 250 away is
		// not.
		GameObject near = Item(pre.Core, 1, at + new Vector3(40, 0, 0)), far = Item(pre.Zem2, 3, at + new Vector3(250, 0, 0));
		UnityHost.Frames(5);
		Assert.Equal(1, info.TakeCore);
		Assert.False(near);
		Assert.True(far);
		Hit(far, ship);
		// TakeCore 1 + 10 + 2 = 13: the pulled Core, the Zem2 worth 10, and a Core worth 2 after
		// DoubleCore.
		Hit(Item(pre.DoubleCore, 7, at), ship);
		Hit(Item(pre.Core, 1, at), ship);
		Assert.Equal(1 + 10 + 2, info.TakeCore);
		Hit(Item(pre.DoubleScore, 8, at), ship);
		Assert.True(info.IsActive(LootItemType.DoubleScore));
		// Recovery at full HP keeps 3; after an enemy hit to 2 it brings HP back to 3.
		Hit(Item(pre.RecoveryHp, 12, at), ship);	// at full HP
		Assert.Equal(3, hp.CurrentHp);
		Hit(ship, Enemy(10, 50, 0, 0));
		Hit(Item(pre.RecoveryHp, 12, at), ship);
		Assert.Equal(3, hp.CurrentHp);
		// The shield takes the next enemy hit, so HP stays 3.
		Hit(Item(pre.Shield, 9, at), ship);
		Hit(ship, Enemy(10, 50, 0, 0));
		Assert.Equal(3, hp.CurrentHp);
		// ChargeBp gives 30 bomb points, CallBombard spawns AirBombing and ScoreBronze adds 100
		// score.
		Hit(Item(pre.ChargeBp, 10, at), ship);
		Assert.Equal(30, ship.GetComponent<PlayerBombInfo>().bombPoint);
		Hit(Item(pre.CallBombard, 11, at), ship);
		Assert.NotNull(GameObject.Find("AirBombing(Clone)"));
		Hit(Item(pre.ScoreBronze, 14, at), ship);
		Assert.Equal(100, info.CurrentScore);
		Hit(Item(pre.SuperShot, 6, at), ship);
		Assert.True(BuffInfo.HasBuff(ship, BuffInfo.Buff_Type.SuperShot));

		GameObject enemy = Enemy(10, 50, 0, 0);
		RewardInfo reward = enemy.GetComponent<RewardInfo>();
		reward.lootItemRate = 100;
		reward.LootItemId = 3;	// only power-ups
		UnityHost.Frame();
		// The dropped power-up raises powerLevel to 1 when taken.
		Hit(enemy, Bullet(10));
		UnityHost.Frame();
		ItemBehavior drop = Object.FindObjectOfType<ItemBehavior>();
		Assert.Equal(INGAME_ITEM_CATEGORY.PowerUp, drop.IngameItemData.Category);
		Hit(drop.gameObject, ship);
		Assert.Equal(1, ship.GetComponent<PlayerBehavior>().powerLevel);
		UnityHost.Frame();
		NoExceptions();
	}

	[Fact]
	public void J36_RiskAreaShotsWhileBulletCloseAndSlowZonesShowLanes()
	{
		LoadGame(true, 1);
		UnityHost.Frames(3);
		GameObject ship = Player(), risk = ship.transform.Find("RiskArea").gameObject, shot = ship.transform.Find("RiskShot").gameObject;
		int begun = 0;
		// Counts each start of a risk shot.
		Global.PlayerInfo.GameInfo.OnBeginRiskShot += () => begun++;
		GameObject bullet = Bullet(1, "EnemyBullet"), own = Bullet(1);
		// A player bullet in the area starts nothing; an enemy bullet does, and leaving the area
		// or being disabled there ends the shot, so the count reaches 2.
		Hit(risk, own);
		UnityHost.Frame();
		Assert.False(shot.activeSelf);
		Hit(risk, bullet);
		UnityHost.Frame();
		Assert.True(shot.activeSelf);
		Assert.Equal(1, begun);
		risk.SendMessage("OnTriggerExit", bullet.GetComponent<Collider>());
		UnityHost.Frame();
		Assert.False(shot.activeSelf);
		Hit(risk, bullet);
		UnityHost.Frame();
		bullet.SetActive(false);	// shot down or despawned inside the area
		UnityHost.Frame();
		Assert.False(shot.activeSelf);
		Assert.Equal(2, begun);

		GameObject zone = Make("SlowZone");
		foreach (string lane in new[] { "left", "mid", "right" }) Make("Fx", Make(lane, zone), typeof(ParticleSystem));
		SlowZone slow = zone.AddComponent<SlowZone>();
		// Each lane plays for changeTime 1 second within the 2.5 seconds set: one lane at a time
		// at 0 and 1.1 s, none after 2.7 s, and the ship is no longer slowed.
		slow.changeTime = 1;
		UnityHost.Frame();
		slow.SetActive(2.5f);	// as the boss skill calls it
		PlayerBehavior player = ship.GetComponent<PlayerBehavior>();
		Assert.Equal(36, Drag(ship), 3);	// half of what the same drag moves it outside
		for (int i = 0; i < 2; i++)
		{
			ParticleSystem[] lanes = zone.GetComponentsInChildren<ParticleSystem>();
			Assert.Single(lanes);
			Assert.True(lanes[0].isPlaying);
			Assert.True(player.IsSlow);
			UnityHost.Advance(1.1f);	// then another lane
		}
		UnityHost.Advance(0.5f);
		Assert.Empty(zone.GetComponentsInChildren<ParticleSystem>());
		Assert.False(player.IsSlow);
		// Outside the zone the same drag moves the ship the full 72 again.
		Assert.Equal(72, Drag(ship), 3);

		BossSkillSlowZone skill = Make("BossSkillSlowZone", null, typeof(BossSkillSlowZone)).GetComponent<BossSkillSlowZone>();
		skill.leftZone = Make("L", skill.gameObject); skill.midZone = Make("M", skill.gameObject); skill.rightZone = Make("R", skill.gameObject);
		UnityHost.Frame();
		Assert.False(skill.midZone.activeSelf);
		// Show(2) shows the right zone and no other.
		skill.Show(2);
		Assert.True(skill.rightZone.activeSelf);
		Assert.False(skill.leftZone.activeSelf || skill.midZone.activeSelf);
		NoExceptions();
	}
}
