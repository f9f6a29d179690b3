// The host's part: the game's scenes and prefabs, built in code as the Unity scenes and prefabs
// would hold them, with the names and tags that the game's scripts look up.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Example
{
	/// <summary>
	/// Each builder creates objects and adds game components through Add, which queues them.
	/// FillBuilt then gives every queued component's unset public fields Inspector-like defaults,
	/// so wiring must happen before FillBuilt runs.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// Each title becomes a song object registered under "Music/[SONG] " + title.
		/// </summary>
		public static readonly string[] Songs = { "Bullet to the sky", "Extreme Sports", "Firestorm", "Genghis", "Motherfoder", "Motoring", "Rumpus" };

		/// <summary>
		/// Components added through Add since the last FillBuilt; FillBuilt clears the list when
		/// done.
		/// </summary>
		static readonly List<Component> built = new List<Component>();
		/// <summary>
		/// For a field whose type derives from one of these, FillBuilt makes a child object and
		/// adds a component of the field's own type.
		/// </summary>
		static readonly Type[] filled = { typeof(UIWidget), typeof(Collider), typeof(AudioSource), typeof(AudioListener), typeof(GUITexture), typeof(GUILayer), typeof(TextMesh), typeof(Camera), typeof(BuildCircleMesh), typeof(MouseOrbit) };
		/// <summary>
		/// FillBuilt leaves fields of these names null.
		/// </summary>
		static readonly string[] looksUp = { "tempCar", "tempCarXX", "currentLevelLoadGO" };

		/// <summary>
		/// Clearing first keeps components left from an earlier start out of the next fill. Each
		/// scene builder is wrapped in Scene so its fields are filled right after it is built;
		/// "Loading" is the name Host.Start loads.
		/// </summary>
		public static void Register()
		{
			built.Clear();
			// Prefab components are filled here, once, before any scene instantiates them.
			Engine.Build(() => { Prefabs(); FillBuilt(); });
			Engine.RegisterScene("Loading", () => Scene(Loading));
			Engine.RegisterScene("FirstRace", () => Scene(() => Race(true)));
			Engine.RegisterScene("Meniu", () => Scene(Meniu));
			Engine.RegisterScene("Race", () => Scene(() => Race(false)));
		}

		/// <summary>
		/// The builder's wiring runs first, and only the fields it left null are filled afterwards.
		/// </summary>
		static void Scene(Action build)
		{
			build();
			FillBuilt();
		}

		#region Helpers
		/// <summary>
		/// The parent is set before SetActive, so passing active as false gives an inactive object
		/// under that parent.
		/// </summary>
		static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			if (tag != null) go.tag = tag;
			go.SetActive(active);
			return go;
		}

		/// <summary>
		/// The wire callback sets fields before the component is queued. Components added straight
		/// with AddComponent are never queued, so FillBuilt leaves their fields alone.
		/// </summary>
		static T Add<T>(GameObject go, Action<T> wire = null) where T : Component
		{
			T c = go.AddComponent<T>();
			wire?.Invoke(c);
			built.Add(c);
			return c;
		}

		/// <summary>A tween on a sprite that it fades in from transparent, or moves.</summary>
		static UITweener Tween(Type type, string name, GameObject parent)
		{
			// The sprite starts at alpha 0 and a fade starts from 0, so the panel begins unseen.
			// Host.Show lists a TweenAlpha only once its value is above 0 on an object with a
			// UIWidget, and the UISprite supplies that widget.
			GameObject go = Obj(name, parent);
			go.AddComponent<UISprite>().alpha = 0;
			UITweener tween = (UITweener)go.AddComponent(type);
			if (tween is TweenAlpha alpha) alpha.from = 0;
			return tween;
		}

		static T Tween<T>(string name, GameObject parent) where T : UITweener { return (T)Tween(typeof(T), name, parent); }

		static UILabel Label(string name, GameObject parent) { return Obj(name, parent).AddComponent<UILabel>(); }

		/// <summary>
		/// As the Inspector leaves them: a public string is empty and an array has no elements; a
		/// reference to a plain UI object, collider, sound or asset that the scene leaves is given a
		/// child object of that name.
		/// </summary>
		static void FillBuilt()
		{
			// Fields are visited per component; only public instance fields are considered.
			foreach (Component c in built.ToList())
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					// A field is skipped when it is already set, is declared outside the game's
					// assembly (the one holding CarsArray), has a name in looksUp, or belongs to
					// asignReverseCamera.
					if (f.GetValue(c) != null || f.DeclaringType.Assembly != typeof(CarsArray).Assembly || looksUp.Contains(f.Name) || c is asignReverseCamera) continue;
					Type t = f.FieldType;
					object value = null;
					// Strings become empty and arrays become empty arrays of the element type.
					// Objects, transforms, tweens and the filled component types get a child
					// object named after the field. Materials, textures and clips get new assets
					// of that name, with clips 120 seconds long.
					if (t == typeof(string)) value = "";
					else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
					else if (t == typeof(GameObject)) value = Obj(f.Name, c.gameObject);
					else if (t == typeof(Transform)) value = Obj(f.Name, c.gameObject).transform;
					else if (typeof(UITweener).IsAssignableFrom(t)) value = Tween(t, f.Name, c.gameObject);
					else if (filled.Any(b => b.IsAssignableFrom(t))) value = Obj(f.Name, c.gameObject).AddComponent(t);
					else if (t == typeof(Material)) value = new Material(f.Name);
					else if (t == typeof(Texture2D) || t == typeof(Texture)) value = new Texture2D(1, 1) { name = f.Name };
					else if (t == typeof(AudioClip)) value = new AudioClip { name = f.Name, length = 120 };
					// A type that matches no case is set to null again.
					f.SetValue(c, value);
				}
			// Clearing here means the next Scene call fills only its own components.
			built.Clear();
		}
		#endregion

		#region Prefabs
		/// <summary>
		/// Registers the minimap markers, then each car's prefab and its colour textures, one
		/// opponent, the songs and a trail. Every resource a scene or game script loads by path
		/// must be registered here.
		/// </summary>
		static void Prefabs()
		{
			// These two markers are shared by every car's miniMapPoints.
			GameObject playerMarker = Obj("MiniMapPlayer"), enemyMarker = Obj("MiniMapEnemy");
			Engine.RegisterResource("MiniMap/Player", playerMarker);
			Engine.RegisterResource("MiniMap/Enemy", enemyMarker);
			foreach (CarSpec spec in Data.Cars)
			{
				Engine.RegisterResource("Cars/" + spec.name, Car(spec, playerMarker, enemyMarker));
				// n runs from 1 to Colours inclusive, giving keys "Colors/" + name + "_C1" to
				// "_C11", as many as Materials.noOfTextures is told.
				for (int n = 1; n <= Data.Colours; n++)
					Engine.RegisterResource("Colors/" + spec.name + "_C" + n, new Texture2D(1, 1) { name = spec.name + "_C" + n });
			}
			Engine.RegisterResource("Opponents/Opponent", Opponent(enemyMarker));
			foreach (string title in Songs)
			{
				GameObject song = Obj("[SONG] " + title);
				song.AddComponent<AudioSource>().clip = new AudioClip { name = title, length = 150 };
				Add<manageSong>(song);
				Engine.RegisterResource("Music/[SONG] " + title, song);
			}
			Engine.RegisterResource("Trail", Obj("Trail"));
		}

		/// <summary>
		/// The "Player" tag is how Host finds the car for its drive and finish actions.
		/// </summary>
		static GameObject Car(CarSpec spec, GameObject playerMarker, GameObject enemyMarker)
		{
			GameObject car = Obj(spec.name, tag: "Player");
			IRDSDrivetrain drivetrain = Add<IRDSDrivetrain>(car, d => { d.maxPower = spec.power; d.maxTorque = spec.torque; d.turboPSI = spec.psi; d.turboRPM = spec.psi > 0 ? 3000 : 0; });
			IRDSCarControllInput input = Add<IRDSCarControllInput>(car);
			IRDSCarControllerAI ai = Add<IRDSCarControllerAI>(car);
			car.AddComponent<Rigidbody>().mass = spec.mass;
			car.AddComponent<MeshRenderer>();
			Add<carDetails>(car, d => { d.moneyPrice = spec.money; d.starsPrice = spec.stars; d.addiotionalBodyKits = spec.bodyKits; d.minutesETA = spec.minutesETA; d.tier = spec.tier; });
			Add<Materials>(car, m => { m.name = spec.name; m.noOfTextures = Data.Colours; m.materialColor = new Material(spec.name + " paint"); });
			// Only Body0 starts active; the other bodyKits bodies start inactive.
			Add<carBodyStyle>(car, b => b.bodys = Enumerable.Range(0, spec.bodyKits + 1).Select(i => Obj("Body" + i, car, i == 0)).ToArray());
			// The controller starts disabled and holds a reference to the AI component.
			Add<CarControllerA>(car, c => { c.ai = ai; c.enabled = false; });
			// Full scale is 260 on the speed gauge and 8000 on the rev gauge, both at a rotation
			// of -240.
			Add<Dashboard>(car, d => { d.car = input; d.customCar = spec.gauge; d.speedMaxValue = 260; d.speedMaxRotation = -240; d.rpmMaxValue = 8000; d.rpmMaxRotation = -240; });
			Add<digitalDash>(car, d => d.car = input);
			Add<blurWheels>(car, b => b.car = input);
			Add<readWheelRotations>(car);
			// FillBuilt skips all of this component's fields.
			Add<asignReverseCamera>(car);
			Add<lights>(car, l => l.car = drivetrain);
			Add<miniMapPoints>(car, p => { p.isPlayer = true; p.player = playerMarker; p.enemy = enemyMarker; });
			return car;
		}

		/// <summary>
		/// Tagged "Car" rather than "Player", so Host's Player lookups never return an opponent.
		/// </summary>
		static GameObject Opponent(GameObject enemyMarker)
		{
			GameObject car = Obj("Opponent", tag: "Car");
			Add<IRDSDrivetrain>(car);
			Add<IRDSCarControllInput>(car);
			Add<IRDSCarControllerAI>(car);
			car.AddComponent<Rigidbody>().mass = 1400;
			car.AddComponent<MeshRenderer>();
			// Opponents take the first car's material name and two paints of their own.
			Add<Materials>(car, m => { m.oponent = true; m.name = Data.Cars[0].name; m.noOfTextures = Data.Colours; m.op = new[] { new Material("Opponent paint 1"), new Material("Opponent paint 2") }; });
			Add<upgradeOpponents>(car);
			// Both markers are the enemy marker, so an opponent never shows as the player.
			Add<miniMapPoints>(car, p => { p.isPlayer = false; p.player = enemyMarker; p.enemy = enemyMarker; });
			return car;
		}
		#endregion

		#region Scenes
		/// <summary>
		/// The screen starts inactive.
		/// </summary>
		static GameObject LoadingScreen(string name, string scene, GameObject parent = null)
		{
			GameObject screen = Obj(name, parent, false);
			Add<loadScene>(screen, l => l.name = scene);
			Add<loading>(screen);
			return screen;
		}

		/// <summary>
		/// MusicX carries dontdistroy, which the controller holds. The first loading screen leads
		/// to FirstRace and the other two lead to Meniu.
		/// </summary>
		static void Loading()
		{
			GameObject music = Obj("MusicX");
			music.AddComponent<AudioSource>();
			dontdistroy keep = Add<dontdistroy>(music);
			Add<loadingController>(Obj("LoadingController"), c =>
			{
				c.dontdistVar = keep;
				c.loadingScene1 = LoadingScreen("LoadingScreen1", "FirstRace");
				c.loadingScene2 = LoadingScreen("LoadingScreen2", "Meniu");
				c.loadingScene3 = LoadingScreen("LoadingScreen3", "Meniu");
			});
		}

		/// <summary>
		/// FirstRace and Race share the camera, pause, colour and track setup; the first race then
		/// stops early with its own controller.
		/// </summary>
		static void Race(bool first)
		{
			GameObject manager = Obj("IRDSManager");
			GameObject camera = Obj("Main_Camera", manager);
			camera.AddComponent<AudioSource>();
			AudioListener listener = camera.AddComponent<AudioListener>();
			IRDSCarCamera carCamera = camera.AddComponent<IRDSCarCamera>();
			// The car camera starts disabled.
			carCamera.enabled = false;
			GameObject view = Obj("Interior Close", camera);
			carCamera.c = view.AddComponent<Camera>();
			Add<CameraMotion>(view);
			Add<imageEffectsToggle>(camera, t => t.effects = new[] { Obj("Bloom", camera).AddComponent<MonoBehaviour>(), Obj("Glow", camera).AddComponent<MonoBehaviour>() });
			Obj("Reverse_Camera", manager);
			Add<minimapCamera>(Obj("MiniMapCamera"));
			Add<pauseScript1>(Obj("Pause"));
			Add<randomColor>(Obj("RandomColor"));
			GameObject track = Obj("Track");
			// Two parts, each a one-triangle mesh, for MeshMerger to merge.
			for (int i = 0; i < 2; i++)
			{
				GameObject part = Obj("TrackPart" + i, track);
				part.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 0, 1) }, triangles = new[] { 0, 1, 2 } };
				part.AddComponent<MeshRenderer>().material = new Material("Track");
			}
			Add<MeshMerger>(track);

			// In the first race the scene controller and music start inactive; sceneController2
			// holds both.
			GameObject controller = Obj("[SCENE_CONTROLLER]", active: !first);
			Add<scene_controller>(controller, s => s.firstRace = first);
			GameObject music = Obj("[MUSIC]", active: !first, tag: "MUSIC");
			Add<musicManager>(music);
			if (first)
			{
				// The first race always uses Cars[0], with the camera's listener off.
				listener.enabled = false;
				Object.Instantiate(Resources.Load("Cars/" + Data.Cars[0].name));
				Add<sceneController2>(Obj("SceneController2"), s => { s.music = music; s.sceneController = controller; s.audio = listener; });
				return;
			}
			// The level-load object that the last menu set up; one kept from an earlier menu may remain.
			IRDSLevelLoadVariables levelload = Object.FindObjectsOfType<IRDSLevelLoadVariables>().Last();
			// selectedCar must be a CarSpec name, since the prefab key is "Cars/" + name.
			Object.Instantiate(Resources.Load("Cars/" + levelload.selectedCar));
			// Three opponents are placed at x = 3, 6 and 9.
			for (int i = 1; i <= 3; i++)
				Object.Instantiate(Resources.Load("Opponents/Opponent"), new Vector3(3 * i, 0, 0), Quaternion.identity);
			GameObject skip = Obj("SkipIntro");
			Add<cameraPathManager>(skip, p =>
			{
				p.camera = carCamera;
				p.gui1 = camera.AddComponent<GUILayer>();
				p.gui2 = Obj("HUDCamera").AddComponent<GUILayer>();
				p.path1 = Obj("Path1", active: false);
				p.path2 = Obj("Path2", active: false);
				p.path3 = Obj("Path3", active: false);
				p.waypointsGO = Obj("Waypoints");
				p.skipPanel1 = skip.AddComponent<TweenAlpha>();
				p.skipColl1 = skip.AddComponent<BoxCollider>();
				// While this collider is off, Host.Tap on skipPath reports the button disabled,
				// because Host.Button maps skipPath to skipColl1.
				p.skipColl1.enabled = false;
			});
		}

		static void Meniu()
		{
			GameObject levelLoad = Obj("LevelLoad");
			// The race scene reads selectedCar from the last of these objects found; dontdistroy
			// is added below.
			IRDSLevelLoadVariables levelload = levelLoad.AddComponent<IRDSLevelLoadVariables>();
			// The level-load object gets six path behaviours, one per child.
			levelload.preloadedCarsPath = Enumerable.Range(0, 6).Select(i => Obj("CarsPath" + i, levelLoad).AddComponent<Behaviour>()).ToArray();
			Add<dontdistroy>(levelLoad);

			GameObject camera = Obj("Main_Camera");
			camera.AddComponent<AudioSource>();
			MouseOrbit orbit = camera.AddComponent<MouseOrbit>();
			camera.AddComponent<TweenPosition>();
			camera.AddComponent<TweenRotation>();
			Add<updateTweenPosRot>(camera);
			Add<triggerImageEffects>(camera, t => t.mouseOrbitCam = orbit);
			GameObject turntable = Obj("Turntable");
			GameObject carPos = Obj("CarPos");
			// The Rotation object starts inactive; Garage holds its rotate component, which turns
			// the turntable relative to the camera.
			Add<Garage>(turntable, g => g.Rotation = Add<rotate>(Obj("Rotation", active: false), r => { r.camera = camera.transform; r.turntable = turntable.transform; }));
			GameObject menuMusic = Obj("MenuMusic");
			menuMusic.AddComponent<AudioSource>().clip = new AudioClip { name = "Menu", length = 150 };
			Add<manageSong>(menuMusic, m => m.Meniu = true);
			Add<closePanel>(Obj("LevelUpPanel"));
			// The intro's timings are 2 for out1 and 2.5 for in2.
			Add<fade>(Obj("Intro"), f => { f.out1 = 2; f.in2 = 2.5f; });
			// Only ShowcaseA starts active.
			Add<NewBehaviourScript>(Obj("Showcase"), n => { n.a = Obj("ShowcaseA", n.gameObject); n.b = Obj("ShowcaseB", n.gameObject, false); n.c = Obj("ShowcaseC", n.gameObject, false); });
			// This loading screen leads to Race.
			GameObject raceLoading = LoadingScreen("RaceLoading", "Race");

			GameObject ui = Obj("UI");
			// Every panel starts inactive until openGameObject shows it.
			GameObject front = Obj("Front", ui, false), dealer = Obj("Dealer", ui, false), garage = Obj("Garage", ui, false);
			GameObject career = Obj("Career", ui, false), options = Obj("Options", ui, false), fill = Obj("Fill", ui, false), stars = Obj("Stars", ui, false);
			// Components take these fades by index: 5 to 7 go to the shop and restyle alerts, 9 to
			// 11 to Settings, 12 to 14 to the dealer, and 15 to the hold panel. Reordering this
			// list rewires them.
			string[] alphas = { "GarageCarInfo", "BlackBGrnd", "Upgrade", "Repaint", "Restyle", "AlertMoney1", "AlertStars1", "AlertStars2", "openGameObject", "BuyAlert", "BuyCarInfo",
				"WhiteBGrnd", "AlertMoney2", "AlertStars3", "MaisnaCumparata1", "AlertStars4", "UpNDownArrows", "CarrerChest", "CarrerLevelLock", "CarrerChestTierCMat", "CarrerChestTierBMat", "CarrerChestTierAMat" };
			TweenAlpha[] twAlp = alphas.Select(n => Tween<TweenAlpha>("TW_" + n, ui)).ToArray();
			TweenScale[] twScl = Enumerable.Range(0, 4).Select(i => Tween<TweenScale>("TS_GarageButtons" + i, ui)).ToArray();
			// twPos[0] goes to Settings and twPos[1] to every tier chest.
			TweenPosition[] twPos = { Tween<TweenPosition>("TP_Menu", ui), Tween<TweenPosition>("TP_Tiers", ui) };

			GameObject status = Obj("StatusBar");
			UserProfile user = Add<UserProfile>(status, u => u.LevelCircle = Obj("LevelCircle", status).AddComponent<BuildCircleMesh>());
			GameObject fuel = Obj("FuelBar");
			EnergyBar bar = fuel.AddComponent<EnergyBar>();
			Add<Refill>(fuel, r => r.bar = bar);
			// Refill and payForRefill share one EnergyBar, which Host.Show prints as its value out
			// of 5.
			Add<payForRefill>(fill, p => { p.bar = bar; p.userProf = user; });

			CarsArray cars = Add<CarsArray>(Obj("Cars"));
			GameObject specs = Obj("Specs", garage);
			// These labels are shared with garageShop below.
			cars.UIpower = Label("Power", specs); cars.UItorque = Label("Torque", specs); cars.UIturbo = Label("Turbo", specs);
			cars.UItopspeed = Label("TopSpeed", specs); cars.UIbrakes = Label("Brakes", specs); cars.UIWeight = Label("Weight", specs); cars.UItraction = Label("Traction", specs);
			cars.carPosGarage = carPos.transform;
			cars.levelload = levelload;
			GameObject timeHandlerGO = Obj("TimeHandler", garage), holdPanel = Obj("HoldPanel", timeHandlerGO, false);
			timeHandler hold = Add<timeHandler>(timeHandlerGO, t => { t.sprite = holdPanel; t.UIText = Label("HoldText", holdPanel); t.UITime = Label("HoldTime", holdPanel); t.Car = cars; });
			cars.timeHandlerGO = hold;
			// The shop's fields named C, then money or stars, then the part are not set here.
			// Host.Button reads them for upgrade taps, and FillBuilt gives them whatever its rules
			// give their type.
			cars.garage = Add<garageShop>(Obj("Upgrade", garage), s =>
			{
				s.power = cars.UIpower; s.torque = cars.UItorque; s.turbo = cars.UIturbo; s.topspeed = cars.UItopspeed; s.brakes = cars.UIbrakes; s.weight = cars.UIWeight;
				s.Cars = cars; s.MoneyAlert = twAlp[5]; s.StarsAlert = twAlp[6]; s.userProfile = user; s.timeHandlerGO = hold;
			});
			cars.bodyStyle = Add<bodyStyles>(Obj("Restyle", garage), b => { b.car = cars; b.user = user; b.starsAlert = twAlp[7]; });
			Add<chooseColor>(Obj("Repaint", garage));
			GameObject useButtonGO = Obj("UseButton", garage);
			TweenScale useScale = useButtonGO.AddComponent<TweenScale>();
			Add<useButton>(useButtonGO, u => { u.cars = cars; u.button = useScale; });
			Add<closeTimeHandler>(holdPanel, c => { c.time = hold.UITime; c.starslessPanel = twAlp[15]; c.useButtonGO = useScale; c.timeHandlerGO = holdPanel; c.user = user; c.cars = cars; });

			// The dealer browses Data.DealerSlots in order.
			carDealerCars dealerCars = Add<carDealerCars>(dealer, d =>
			{
				d.prefabs = Data.DealerSlots; d.carPosGarage = carPos.transform; d.moneyPanel = twAlp[12]; d.starsPanel = twAlp[13]; d.finishPanel = twAlp[14];
				d.car = cars; d.userProf = user;
				// The dealer opens at its first car, so its left arrow is off.
				d.LeftCollider = Obj("LeftCollider", dealer).AddComponent<BoxCollider>();
				// The right arrow is left to FillBuilt.
				d.LeftCollider.enabled = false;
			});

			GameObject tracks = Obj("Tracks", career);
			tier tiers = Add<tier>(tracks);
			Dictionary<string, makevisible> chests = new Dictionary<string, makevisible>();
			TweenAlpha onHold = Tween<TweenAlpha>("TW_CarOnHold", career), noFuel = Tween<TweenAlpha>("TW_NoFuel", career), wrongTier = Tween<TweenAlpha>("TW_WrongTier", career);
			UILabel wrongTierLabel = Label("WrongTierText", wrongTier.gameObject), raceMode = Label("RaceMode", career);
			TweenAlpha wheel = Tween<TweenAlpha>("LoadingWheel", career), spinner = Tween<TweenAlpha>("LoadingSpinner", career);
			wheel.gameObject.AddComponent<TweenRotation>();
			spinner.gameObject.AddComponent<TweenRotation>();
			TweenAlpha[] screens = { Tween<TweenAlpha>("LoadingPicture1", career), Tween<TweenAlpha>("LoadingPicture2", career) };
			// Per tier: a chest that opens an inactive panel of track screens.
			foreach (string t in new[] { "A", "B", "C" })
			{
				GameObject chest = Obj("Chest" + t, career), trackPanel = Obj("Tracks" + t, tracks, false);
				chest.AddComponent<UISprite>();
				chest.AddComponent<TweenScale>();
				chest.AddComponent<BoxCollider>();
				Obj("Black2" + t, chest);
				// Host.Button checks this chest's BoxCollider for makeVisible taps.
				chests[t] = Add<makevisible>(chest, m => { m.go = trackPanel; m.sprite = chest.GetComponent<UISprite>(); m.tier = t; m.tween = twPos[1]; });
				// The number of tracks in a tier is the length of that tier's static stars array.
				int count = t == "A" ? tier.tierAstars.Length : t == "B" ? tier.tierBstars.Length : tier.tierCstars.Length;
				GameObject[] trackScreens = Enumerable.Range(0, count).Select(id =>
				{
					GameObject screen = Obj("Track" + t + id, trackPanel, false);
					// Each screen knows its id and tier, and its race gets Data.Track's rewards
					// and opponents for that pair.
					Add<everyTrackCarrer>(screen, e => { e.id = id; e.tierCar = t; });
					Add<startRace>(screen, r =>
					{
						r.loadingScene = raceLoading; r.levelload = levelload; r.cars = cars; r.alphaSprite1 = onHold; r.alphaSprite2 = noFuel; r.alphaSprite3 = wrongTier;
						r.tierCarErrorLabel = wrongTierLabel; r.testt = raceMode;
						Data.Track(t, id, r);
					});
					Add<showLoading>(screen, s => { s.wheel = wheel; s.spinner = spinner; s.cars = cars; s.screens = screens; });
					return screen;
				}).ToArray();
				if (t == "A") tiers.screensA = trackScreens; else if (t == "B") tiers.screensB = trackScreens; else tiers.screensC = trackScreens;
			}
			Add<tierCover>(career, c =>
			{
				c.spriteA = chests["A"].sprite; c.spriteB = chests["B"].sprite; c.spriteC = chests["C"].sprite;
				c.scaleA = chests["A"].GetComponent<TweenScale>(); c.scaleB = chests["B"].GetComponent<TweenScale>(); c.scaleC = chests["C"].GetComponent<TweenScale>();
				// Find relies on the "Black2" + tier children made above; renaming them leaves
				// Find null and fails here.
				c.black2B = chests["B"].transform.Find("Black2B").gameObject; c.black2C = chests["C"].transform.Find("Black2C").gameObject;
				c.black2A = chests["A"].transform.Find("Black2A").gameObject;
				// Only tiers B and C get a box collider reference.
				c.boxB = chests["B"].GetComponent<BoxCollider>(); c.boxC = chests["C"].GetComponent<BoxCollider>();
			});
			Add<minLevelNeeded>(career);
			Add<Swipe>(career, s => s.tierObj = tiers);

			GameObject menu = Obj("Menu");
			openGameObject open = Add<openGameObject>(menu, o => { o.carDealer = dealer; o.carGarage = garage; o.Carrer = career; o.Options = options; o.Front = front; o.Fill = fill; o.Stars = stars; });
			dealerCars.openGO = open;
			backButton back = Add<backButton>(menu, b =>
			{
				b.twAlp = twAlp; b.twScl = twScl; b.twPos = twPos; b.car = cars; b.timeHnd = holdPanel; b.openGO = open; b.bodys = cars.bodyStyle;
				// The six makevisible fields share three chests: A and F take A, B and E take B,
				// and C and D take C.
				b.mkVisibleF = b.mkVisibleA = chests["A"]; b.mkVisibleE = b.mkVisibleB = chests["B"]; b.mkVisibleD = b.mkVisibleC = chests["C"];
			});
			Add<staticVars>(menu);
			Add<numberTierClicks>(menu);
			Add<Settings>(menu, s =>
			{
				s.levelload = levelload; s.menuMusic = menuMusic;
				s.Dealer2 = twAlp[9]; s.Dealer3 = twAlp[10]; s.Dealer4 = twAlp[11]; s.Dealer5 = dealerCars; s.Dealer6 = twPos[0]; s.Dealer7 = back;
				s.UIMenuMusic = Obj("MenuMusicVolume", options).AddComponent<UISlider>();
				s.UIGameMusic = Obj("GameMusicVolume", options).AddComponent<UISlider>();
				s.UIBloom = Obj("Bloom", options).AddComponent<UIToggle>();
				s.UIDigitalUnits = Obj("DigitalUnits", options).AddComponent<UIPopupList>();
				// The units list offers Metric and Imperial.
				s.UIDigitalUnits.items.AddRange(new[] { "Metric", "Imperial" });
				s.UILevelDetails = Obj("LevelDetails", options).AddComponent<UIPopupList>();
				s.UILevelDetails.items.AddRange(QualitySettings.names);
				// Each handler is added after its control exists, so later value changes reach
				// Settings.
				s.UIMenuMusic.onChange.Add(s.changeMenuMusicVolume);
				s.UIGameMusic.onChange.Add(s.changeGameMusicVolume);
				s.UIBloom.onChange.Add(s.changeBloomEffect);
				s.UIDigitalUnits.onChange.Add(s.changeDigitalUnits);
				s.UILevelDetails.onChange.Add(s.changeLevelDetails);
			});
		}
		#endregion
	}
}
