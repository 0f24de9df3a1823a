/*
 * Exercises the effect and motion scripts in a simulated scene. open puts a component on a named
 * object, and calling it again with the same name reaches the same object. wait and
 * MonoBehaviour.step advance time, after which the tests check transforms, materials, animations
 * and spawned clones. The constructor calls clear before every test.
 */
using UnityEngine;
using static Peer;
using static Program;

public class EffectTests
{
	public EffectTests() { clear(); }

	/// <summary>
	/// Opens a camera tagged MainCamera at the given position. Without one, AutoLookAtCam leaves
	/// its rotation as it was, as the blind case shows.
	/// </summary>
	static Camera mainCamera(Vector3 position)
	{
		Camera camera = open<Camera>("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = position;
		return camera;
	}

	/// <summary>
	/// Sets the colour on the renderer's material and returns that material, so the test can read
	/// what the script under test later changed on it.
	/// </summary>
	static Material material(Renderer renderer, string property, Color color)
	{
		renderer.material.SetColor(property, color);
		return renderer.material;
	}

	[Fact]
	public void RotationTrailTintAndEmission()
	{
		open<AutoRotate>("spin").ySpeed = 90;
		TrailRenderer trail = open<TrailRenderer>("trail");
		open<DelayShowTrail>("trail");
		// MaterialColor turns each material red but keeps its alpha. Tinted has _TintColor at
		// alpha 0.3, so that colour becomes (1, 0, 0, 0.3) and _Color stays white. Plain has only
		// _Color, which becomes (1, 0, 0, 0.5). None has neither property and gets neither.
		Material tinted = material(open<Renderer>("tinted"), "_TintColor", new Color(0.1f, 0.1f, 0.1f, 0.3f));
		tinted.SetColor("_Color", Color.white);
		Material plain = material(open<Renderer>("plain"), "_Color", new Color(0, 0, 0, 0.5f));
		Material none = open<Renderer>("none").material;
		foreach (string name in new[] { "tinted", "plain", "none" }) open<MaterialColor>(name).mainColor = Color.red;
		open<ParticleEmitter>("emitter");
		// With a 0.5 s delay, the emitter emits nothing at 0.4 s and has both min and max emission
		// at 7 by 1.0 s.
		ParticleEmitterController emission = open<ParticleEmitterController>("emitter");
		(emission.timeDelay, emission.emitterCount) = (0.5f, 7);

		wait(0.4f);
		Assert.False(trail.enabled);
		Assert.Equal(0, emission.GetComponent<ParticleEmitter>().maxEmission);
		Assert.Equal(new Color(1, 0, 0, 0.3f), tinted.GetColor("_TintColor"));
		Assert.Equal(Color.white, tinted.GetColor("_Color"));
		Assert.Equal(new Color(1, 0, 0, 0.5f), plain.GetColor("_Color"));
		Assert.False(none.HasProperty("_Color") || none.HasProperty("_TintColor"));
		wait(0.6f);
		Assert.True(trail.enabled);
		ParticleEmitter emitter = emission.GetComponent<ParticleEmitter>();
		Assert.Equal((7f, 7f), (emitter.minEmission, emitter.maxEmission));
		Quaternion turned = GameObject.all.Find(g => g.name == "spin").transform.rotation;
		// Turning 90 degrees a second for 1.0 s makes a quarter turn about y, whose quaternion has
		// y and w both equal to sin 45°, about 0.7071.
		Assert.Equal(0.7071, turned.y, 3);
		Assert.Equal(0.7071, turned.w, 3);
	}

	[Fact]
	public void LookAtCameraAndViewport()
	{
		AutoLookAtCam blind = open<AutoLookAtCam>("blind");
		wait(0.1f);
		Assert.Equal(Quaternion.identity, blind.transform.rotation);
		mainCamera(new Vector3(10, 5, 10));
		AutoLookAtCam looking = open<AutoLookAtCam>("looking");
		looking.transform.position = new Vector3(0, 0, 10);
		looking.transform.rotation = Quaternion.Euler(30, 0, 0);
		UIViewport viewport = open<UIViewport>("viewport");
		viewport.sourceCamera.orthographicSize = 4;
		viewport.topLeft.position = new Vector3(-4, 2, 0);
		viewport.bottomRight.position = new Vector3(-2, -2, 0);
		wait(0.1f);
		// The camera at (10, 5, 10) lies straight along +x from (0, 0, 10), so the yaw turns to
		// 90. The 30° pitch set beforehand is kept rather than aimed at the camera's height.
		Assert.Equal(Quaternion.Euler(30, 90, 0).ToString(), looking.transform.rotation.ToString());
		Rect rect = viewport.camera.rect;
		// Orthographic size 4 spans y from −4 to 4, so a bottom edge at −2 maps to 0.25 and a
		// 4-unit height maps to 0.5. The x of 0.1 and width of 0.2 follow from a view 10 units
		// wide.
		Assert.Equal(new[] { 0.1, 0.25, 0.2, 0.5, 0.5 }, new double[] { rect.x, rect.y, rect.width, rect.height, viewport.camera.orthographicSize }.Select(v => Math.Round(v, 4)));
	}

	[Fact]
	public void CyclesAndBackAndForthMovers()
	{
		CycleEffect cycle = open<CycleEffect>("cycle");
		(cycle.randomMin, cycle.randomMax, cycle.existingTime, cycle.waitingTime) = (1, 1, 1, 0.5f);
		cycle.effectPrefab = (GameObject)Resources.Load("Effects/Spark");
		// Counts the live Spark clones parented under the cycle object.
		Func<int> sparks = () => GameObject.all.Count(g => g.name == "Spark(Clone)" && g.transform.parent == cycle.transform);
		open<Renderer>("halo");
		open<Renderer>("cells");
		LightHaloMove halo = open<LightHaloMove>("halo");
		(halo.speedBase, halo.speedRange) = (0.5f, 0);
		CloudMoving cloud = open<CloudMoving>("cloud");
		PatrolMoving patrol = open<PatrolMoving>("patrol");
		cloud.speed = patrol.speed = 20;
		RandomScale scale = open<RandomScale>("scale");
		JumpCellAnimation cells = open<JumpCellAnimation>("cells");
		(cells.fps, cells.column, cells.row) = (10, 4, 2);
		List<float> haloX = new(), cloudX = new(), patrolX = new(), scales = new();
		List<(int count, int frames)> sparkRuns = new();
		List<Vector2> offsets = new();
		List<Quaternion> turns = new();
		// Advances one 1/30 s frame and samples every mover. sparkRuns groups the spark count into
		// runs of equal count, each with its length in frames. offsets keeps only the frames where
		// the cells' texture offset changes.
		void record()
		{
			MonoBehaviour.step(1 / 30f);
			haloX.Add(halo.renderer.material.mainTextureOffset.x);
			cloudX.Add(cloud.transform.localPosition.x);
			patrolX.Add(patrol.transform.localPosition.x);
			turns.Add(patrol.transform.localRotation);
			scales.Add(scale.transform.localScale.x);
			if (sparkRuns.Count == 0 || sparkRuns[^1].count != sparks()) sparkRuns.Add((sparks(), 0));
			sparkRuns[^1] = (sparks(), sparkRuns[^1].frames + 1);
			if (offsets.Count == 0 || !offsets[^1].Equals(cells.renderer.material.mainTextureOffset)) offsets.Add(cells.renderer.material.mainTextureOffset);
		}
		for (int i = 0; i < 30; i++) record();
		// Before startPatrol, the patrol object stays at x 0 for 30 frames. Those frames are
		// skipped when its bounds are checked.
		Assert.All(patrolX, x => Assert.Equal(0, x));
		patrol.startPatrol();
		for (int i = 0; i < 90; i++) record();

		Assert.Equal(new[] { 0, 1, 0, 1 }, sparkRuns.Take(4).Select(r => r.count));
		// At 30 frames a second the runs are 1 s without a spark, 1 s with one, then 0.5 s
		// without. These match randomMin and randomMax of 1, existingTime 1 and waitingTime 0.5.
		Assert.Equal(new[] { 30, 30, 15 }, sparkRuns.Take(3).Select(r => r.frames));

		// Checks that a mover reached each end and overshot by no more than step, the most it
		// moves in one frame. Speed 20 over 1/30 s is about 0.67, under the 0.81 allowed; the
		// halo's 0.5 gives about 0.017, under 0.02.
		void bounces(List<float> xs, float min, float max, float step)
		{
			Assert.InRange(xs.Max(), max, max + step);
			Assert.InRange(xs.Min(), min - step, min);
		}
		bounces(haloX, 0, 0.2f, 0.02f);
		bounces(cloudX, -10, 10, 0.81f);
		bounces(patrolX.Skip(30).ToList(), -10, 10, 0.81f);
		Assert.Contains(Quaternion.identity, turns);
		Assert.Contains(Quaternion.Euler(0, 180, 0), turns);
		// With 4 columns and 2 rows, each cell is a quarter wide and a half high. The offsets
		// cross the first row at y 0, then the second at y 0.5.
		Assert.Equal(new Vector2(0.25f, 0.5f), cells.renderer.material.mainTextureScale);
		Assert.Equal(new[] { new Vector2(0, 0), new Vector2(0.25f, 0), new Vector2(0.5f, 0), new Vector2(0.75f, 0), new Vector2(0, 0.5f), new Vector2(0.25f, 0.5f) }, offsets.Take(6));
		// Over the 120 frames the scale takes between 20 and 41 distinct values. After the first
		// three frames it stays between 0.9 and 1.2.
		Assert.InRange(scales.Distinct().Count(), 20, 41);
		Assert.All(scales.Skip(3), s => Assert.InRange(s, 0.9f, 1.2f));
	}

	[Fact]
	public void EffectManagerCreatesShakesAndEnds()
	{
		Camera camera = mainCamera(Vector3.zero);
		GameObject boom = (GameObject)Resources.Load("Effects/Boom");
		GameData.singleTon().isInGame = false;
		EffectManager outside = open<EffectManager>("outside");
		// Outside is opened before the GameManager and while isInGame is false. Its long shake
		// raises no hurt, and it is never destroyed.
		outside.shakeOrders = new[] { new CameraShakeOrder { type = CameraShakeType.LongShake } };
		int outsideHurts = 0, hurts = 0;
		outside.hurtEvent += () => outsideHurts++;
		open<GameManager>("game");
		EffectManager manager = open<EffectManager>("manager");
		// Timeline: the second effect appears at 0 and goes at 0.5 s; the first appears at 0.5 s
		// and goes at 1.5 s. The shakes at 0.2 s and 0.3 s each raise one hurt.
		manager.effects = new[] { new EffectData { effectPrefab = boom, creationTime = 0.5f, stayTime = 1 }, new EffectData { effectPrefab = boom, stayTime = 0.5f } };
		manager.shakeOrders = new[] { new CameraShakeOrder { type = CameraShakeType.ShortShake, delayTime = 0.2f }, new CameraShakeOrder { type = CameraShakeType.LongShake, delayTime = 0.3f } };
		manager.hurtEvent += () => hurts++;
		Func<int> booms = () => GameObject.all.Count(g => g.name == "Boom(Clone)" && g.transform.parent == manager.transform);

		wait(0.1f);
		Assert.Equal((1, 0), (booms(), hurts));
		Assert.True(GameData.singleTon().isInGame);
		wait(0.2f);
		Assert.Equal(1, hurts);
		Assert.NotEqual(Vector3.zero, camera.transform.position);
		// At 0.65 s only the first effect is alive, and both shakes have raised their hurt.
		wait(0.35f);
		Assert.Equal((1, 2), (booms(), hurts));
		// By 1.65 s the shaking has stopped with the camera back at its start, and both effects
		// are gone.
		wait(1);
		Assert.Equal(Vector3.zero, camera.transform.position);
		Assert.Equal(0, booms());
		// The manager itself still exists at 4.45 s and is destroyed by 4.65 s.
		wait(2.8f);
		Assert.True(manager != null);
		wait(0.2f);
		Assert.True(manager == null);
		Assert.Equal(0, outsideHurts);
		Assert.True(outside != null);
	}

	[Fact]
	public void MonsterAttacksAndBleeds()
	{
		mainCamera(Vector3.zero);
		open<GameStart>("start");
		MonsterBehavior monster = open<MonsterBehavior>("monster");
		(monster.attackAnimation, monster.stayAniamtion) = ("attack", "stay");
		// Because the attack clip lasts 0.5 s, the monster is back on its stay clip by 0.6 s.
		monster.aniCom["attack"].length = 0.5f;
		monster.transform.localPosition = new Vector3(1, 0, 0);
		monster.attack();
		monster.dropBlood("-120");
		Assert.Equal("attack", monster.aniCom.playing);
		Assert.Equal("GameObject(Clone)", monster.attackTrans.GetComponentsInChildren<Transform>()[1].name);
		Assert.Contains("100005", GameData.singleTon().currentSoundMgr.GetComponent<AudioSource>().played);
		UILabel blood = monster.dbCom.GetComponentInChildren<UILabel>();
		Assert.Equal(("-120", Color.red, new Vector3(1, 4, 4)), (blood.text, blood.color, blood.transform.position));
		wait(0.6f);
		Assert.Equal("stay", monster.aniCom.playing);
	}

	/// <summary>
	/// Adds a child renderer with a material named own, so the test can tell which materials init
	/// replaced.
	/// </summary>
	static Renderer part(Transform hero, string name, string tag = "Untagged")
	{
		Renderer renderer = new GameObject(name).AddComponent<Renderer>();
		(renderer.transform.parent, renderer.tag, renderer.material.name) = (hero, tag, "own");
		return renderer;
	}

	[Fact]
	public void HeroStandsByActsAndChangesLayer()
	{
		HeroStandBy hero = open<HeroStandBy>("ZhaoYun_Model");
		(hero.idleName, hero.actionName, hero.stateNames) = ("idle", "act", new[] { "look" });
		Animation animation = part(hero.transform, "model").gameObject.AddComponent<Animation>();
		Renderer body = part(hero.transform, "body"), weapon = part(hero.transform, "wuqi_R"), effect = part(hero.transform, "fx", "WeaponEffect"), shadow = part(hero.transform, "shadowObject"), trail = part(hero.transform, "trail");
		trail.gameObject.AddComponent<WeaponTrail>();
		GameObject hidden = part(hero.transform, "hidden").gameObject;
		hidden.SetActive(false);
		hero.init();
		// The body gets a material named after the object's name minus _Model, and wuqi_R gets a
		// Weapons one. The WeaponEffect-tagged, shadow and WeaponTrail parts keep their own.
		// getBodies lists only model, body and wuqi_R, leaving out the inactive child.
		Assert.Equal(("ZhaoYun", "Weapons", "own", "own", "own"), (body.material.name, weapon.material.name, effect.material.name, shadow.material.name, trail.material.name));
		Assert.Equal(new[] { "model", "body", "wuqi_R" }, hero.getBodies().Select(r => r.name));
		Assert.Equal("idle", animation.playing);

		HeroStandBy lvBu = open<HeroStandBy>("LvBu_Model");
		lvBu.idleName = "idle";
		part(lvBu.transform, "model").gameObject.AddComponent<Animation>();
		Material own = part(lvBu.transform, "wuqi").material;
		own.SetFloat("_Outline", 1);
		lvBu.init();
		// A weapon whose material already has _Outline keeps that material, with _Outline set to
		// 0.003.
		Assert.Equal(("own", true), (lvBu.getBodies()[1].material.name, own.ToString().EndsWith("_Outline=0.003")));

		// A second actSomething 0.5 s after the first leaves idle playing, while one 1.1 s after
		// the first plays act.
		hero.actSomething();
		wait(0.5f);
		animation.CrossFade("idle");
		hero.actSomething();
		Assert.Equal("idle", animation.playing);
		wait(0.6f);
		hero.actSomething();
		Assert.Equal("act", animation.playing);
		hero.changeLayerTo(5);
		// changeLayerTo moves the hero and its active children, but the inactive child keeps layer
		// 0.
		Assert.Equal((5, 5, 0), (hero.gameObject.layer, body.gameObject.layer, hidden.layer));
		// Within 16 s the look state has been set up as an enabled, additive, play-once clip on
		// layer 2.
		wait(16);
		AnimationState look = animation["look"];
		Assert.Equal((true, AnimationBlendMode.Additive, 2, WrapMode.Once), (look.enabled, look.blendMode, look.layer, look.wrapMode));
	}
}
