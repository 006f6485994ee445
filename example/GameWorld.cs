// GameScene's world: the level container with the thirty missions, the player car, its cameras, traffic lights, props and the garage showcase.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Two collections of three: cars and vans. PlayerCar.carsGroup and Garage.carsGroup are both
	/// built from this array, so the same [t][j] index names the same model in each.
	/// </summary>
	static readonly string[][] CarNames = { new[] { "Hatchback", "Sedan", "Sport" }, new[] { "Van", "Pickup", "Truck" } };
	/// <summary>
	/// Indexed by i % 3, the same number that sets each level's type.
	/// </summary>
	static readonly string[] Intros = {
		"Drive through the checkpoints and park on the marked spot before the clock runs out.",
		"Fragile cargo on board: don't knock it against anything on the way to the spot.",
		"The police are out: keep away from their cars while you park." };

	static CameraManager GameWorld(GameObject container, IsPressedButton throttle, IsPressedButton brake, SteeringWheelScript wheel, ShiftStick shift)
	{
		GameObject car = Obj("PlayerCar", container);
		PlayerCar player = Add<PlayerCar>(car);
		MobileCarController controller = Add<MobileCarController>(car);
		controller.throttleButton = throttle;
		controller.brakeButton = brake;
		controller.wheelControllerScript = wheel;
		controller.shiftStick = shift;
		Add<Axles>(car);
		Add<CarDynamics>(car);
		Add<Drivetrain>(car);
		Add<Rigidbody>(car);
		LightsScript lights = Add<LightsScript>(car);
		// The brake and reverse light objects share one point, 2 units behind the car's centre.
		lights.brakeLights = Obj("CarBrakeLights", car, 0, 1, -2);
		lights.reverseLights = Obj("CarReverseLights", car, 0, 1, -2);
		player.carsGroup = new PlayerCar.CarCollection[2];
		for (int t = 0; t < 2; t++) {
			// Each collection is sized from its row of names, with one CarSkinElement per model,
			// all parented to the one player car.
			player.carsGroup[t] = new PlayerCar.CarCollection { c = new CarSkinElement[CarNames[t].Length] };
			for (int j = 0; j < CarNames[t].Length; j++)
				player.carsGroup[t].c[j] = Skin(CarNames[t][j], car);
		}
		// The cargo rides on the car, so knocking it against anything that is not the car drops it (FrailPackage).
		GameObject cargo = Box(Model(Obj("Cargo", car, 0, 1.5f, -1, false), "crate"), 1.6f, 1, 2);
		Add<FrailPackage>(cargo);
		Add<Rigidbody>(cargo);
		Add<ObjectResetPos>(cargo);

		GameObject levels = Obj("Levels", container);
		LevelContainer levelContainer = Add<LevelContainer>(Obj("LevelContainer"));
		// One LevelClass for each chapter and mission, PACKS times LEVELS_PER_PACK in all, stored
		// in index order.
		levelContainer.levelArray = new LevelClass[DataManager.PACKS * DataManager.LEVELS_PER_PACK];
		for (int i = 0; i < levelContainer.levelArray.Length; i++)
			levelContainer.levelArray[i] = Level(i, levels, cargo);

		GameObject rig = Obj("CameraManager", container);
		CameraManager cameras = Add<CameraManager>(rig);
		cameras.lockCamera = MainCamera("LockCamera", rig).transform;
		cameras.autoCam = Add<AutoCam>(cameras.lockCamera.gameObject);
		cameras.autoCam.target = car.transform;
		LayerCulling culling = Add<LayerCulling>(cameras.lockCamera.gameObject);
		// Objects on layer 8 are culled beyond 150 units by the lock camera; Props puts the
		// buildings on layer 8.
		culling.layer1Index = 8;
		culling.layer1Distance = 150;
		cameras.freeCamera = MainCamera("FreeCamera", rig).transform;
		cameras.touchLookCam = Add<TouchLookCam>(cameras.freeCamera.gameObject);
		cameras.touchLookCam.target = car.transform;
		// All three cameras sit under the CameraManager rig. Only the lock and free cameras get a
		// script that follows the car.
		cameras.animCamera = MainCamera("AnimCamera", rig).transform;

		TrafficLights(container);
		Props(container);
		return cameras;
	}

	static CarSkinElement Skin(string name, GameObject car)
	{
		GameObject skin = Box(Model(Obj(name, car), name), 2, 1.5f, 4);
		GameObject wheels = Obj("Wheels", skin);
		string[] names = { "WheelFL", "WheelFR", "WheelBL", "WheelBR" };
		for (int i = 0; i < 4; i++)
			Add<Wheel>(Model(Obj(names[i], wheels, i % 2 == 0 ? -0.9f : 0.9f, 0.3f, i < 2 ? 1.3f : -1.3f), "wheel"));
		Obj("BrakeLights", skin, 0, 0.8f, -2);
		Obj("ReverseLights", skin, 0, 0.8f, -2);
		Obj("COG", skin, 0, 0.4f, 0);
		Add<CarShadow>(Model(Obj("Shadow", skin), "shadow"));
		return Add<CarSkinElement>(skin);
	}

	// Level i: chapter i / 10, mission i % 10. Missions 1-3 are Money, Package and Chase; the rest follow in turn.
	// Each has one parking place a chapter (a checkpoint before each), all along +z from the start at the origin.
	static LevelClass Level(int i, GameObject parent, GameObject cargo)
	{
		LevelClass level = Add<LevelClass>(Obj("Level" + i.ToString("00"), parent, 0, 0, 0, false));
		// i % 3 picks the type: levels 0, 3, 6 get enum value 0, levels 1, 4, 7 get value 1, and
		// so on.
		level.levelType = (LevelClass.LevelType)(i % 3);
		// One parking place per chapter number: with ten levels a pack, i = 25 is chapter 2 and
		// gets parks = 3.
		int parks = 1 + i / DataManager.LEVELS_PER_PACK;
		// The three time limits grow with the parks: parks = 3 gives 90, 180 and 270.
		level.timeLevel = new float[] { 30 * parks, 60 * parks, 90 * parks };
		level.startPoint = Obj("StartPoint", level.gameObject);
		// Two spots per park, a checkpoint at even indexes followed by its parking place at the
		// next odd one.
		level.parkingSpotArray = new ParkingSpot[2 * parks];
		level.textArray = new string[parks];
		for (int k = 0; k < parks; k++) {
			level.textArray[k] = k == 0 ? Intros[i % 3] : "Well parked! Drive on to the next spot.";
			// For park k, the checkpoint sits at z = 30k + 15 and the place at 30k + 30: k = 1
			// gives 45 and 60.
			level.parkingSpotArray[2 * k] = Spot(level.gameObject, 2 * k, ParkingSpot.ParkingSpotType.CheckPoint, 0, 30 * k + 15);
			// The first three levels park in the centre. After that, even levels park 3 units to
			// the right and odd ones 3 to the left.
			level.parkingSpotArray[2 * k + 1] = Spot(level.gameObject, 2 * k + 1, ParkingSpot.ParkingSpotType.ParkingPlace, i < 3 ? 0 : (i % 2 == 0 ? 3 : -3), 30 * k + 30);
		}
		if (level.levelType == LevelClass.LevelType.Package) {
			level.currentCargoObject = cargo;
			// The barrier sits at x = 5, centred at z = 15 * parks with a length argument of 30 *
			// parks; for parks = 2 it is centred at 30.
			Box(Obj("Barrier", level.gameObject, 5, 1, 15 * parks), 1, 4, 30 * parks);
		}
		if (level.levelType == LevelClass.LevelType.Chase) {
			GameObject police = Obj("PoliceCars", level.gameObject);
			Add<PoliceCarContainer>(police);
			for (int k = 0; k < parks; k++)
				PoliceCar("PoliceCar" + k, police, k % 2 == 0 ? 30 : -30, 30 * k + 45);
		}
		return level;
	}

	static ParkingSpot Spot(GameObject level, int n, ParkingSpot.ParkingSpotType type, float x, float z)
	{
		// The object name is the enum name plus the index, for example "CheckPoint0" or
		// "ParkingPlace1".
		ParkingSpot spot = Add<ParkingSpot>(Obj(type + n.ToString(), level, x, 0, z));
		spot.type = type;
		spot.focusGameObject = Model(Obj("Focus", spot.gameObject), "spot_focus");
		spot.disabledGameObject = Model(Obj("Disabled", spot.gameObject), "spot_disabled");
		Add<AlphaCollector>(spot.gameObject);
		TweenAlphaCollector tween = Add<TweenAlphaCollector>(spot.gameObject);
		// The fade starts at alpha 0 and lasts 0.5; it is left disabled, so it runs only once
		// enabled.
		tween.from = 0;
		tween.duration = 0.5f;
		tween.enabled = false;
		return spot;
	}

	static void PoliceCar(string name, GameObject parent, float x, float z)
	{
		GameObject car = Box(Model(Obj(name, parent, x, 0, z), "police"), 2, 1.5f, 4);
		Add<PoliceCar>(car);
		PoliceLights lights = Add<PoliceLights>(car);
		// A pulse that loops: up and down each second.
		lights.LightCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0)) { postWrapMode = WrapMode.Loop };
		lights.redFlare = Add<LensFlare>(Obj("RedFlare", car, -0.4f, 1.6f, 0));
		lights.blueFlare = Add<LensFlare>(Obj("BlueFlare", car, 0.4f, 1.6f, 0));
		// A linear ramp from 0 to 1 that repeats each second, unlike the up-and-down pulse of the
		// lights.
		AnimationCurve ring = AnimationCurve.Linear(0, 0, 1, 1);
		ring.postWrapMode = WrapMode.Loop;
		Add<PoliceCircle>(Model(Obj("PoliceCircle", car), "circle")).animCurve = ring;
	}

	// The lights are built first and SemGroup after them, so each light's Awake (red) comes before the first green.
	static void TrafficLights(GameObject container)
	{
		GameObject go = Obj("TrafficLights", container);
		SemBase[] lights = new SemBase[4];
		for (int i = 0; i < 4; i++) {
			// Four lights at x = -6, at z = 20, 50, 80 and 110, with the green, yellow and red
			// lamps stacked 3, 3.5 and 4 high.
			GameObject light = Obj("Semaphore" + i, go, -6, 0, 20 + 30 * i);
			SemBase sem = lights[i] = Add<SemBase>(light);
			sem.green = Model(Obj("Green", light, 0, 3), "light_green");
			sem.yellow = Model(Obj("Yellow", light, 0, 3.5f), "light_yellow");
			sem.red = Model(Obj("Red", light, 0, 4), "light_red");
			sem.mCollider = Add<ActiveCollider>(Box(Obj("StopCollider", light), 1, 2, 1));
		}
		SemGroup group = Add<SemGroup>(Obj("SemGroup", go));
		// The lights are grouped in pairs: 0 with 1, and 2 with 3.
		group.sContArray = new[] {
			new SemGroup.SemaphorContainer { semBaseArray = new[] { lights[0], lights[1] } },
			new SemGroup.SemaphorContainer { semBaseArray = new[] { lights[2], lights[3] } } };
	}

	static void Props(GameObject container)
	{
		GameObject props = Obj("Props", container);
		Add<ActiveChildren>(props);
		Add<ColliderActivator>(props);
		AmbientLight ambient = Add<AmbientLight>(Obj("Environment", props));
		ambient.skyMat = Mat("Sky", Color.cyan);
		// A flat mid-grey ambient colour.
		ambient.ambient = new Color(0.5f, 0.5f, 0.5f);
		for (int i = 0; i < 4; i++) {
			// Buildings alternate sides, -15 for even i and 15 for odd, at z = 20, 45, 70 and 95.
			// Layer 8 puts them under the lock camera's 150-unit culling.
			GameObject building = Box(Model(Obj("Building" + i, props, i % 2 == 0 ? -15 : 15, 0, 20 + 25 * i), "building"), 8, 10, 8);
			building.layer = 8;
			Add<RandomTexture>(building).materials = new[] { Mat("Brick", Color.red), Mat("Concrete", new Color(0.5f, 0.5f, 0.5f)) };
			// Each tree stands on the side opposite its building: 10 when the building is at -15.
			GameObject tree = Model(Obj("Tree" + i, props, i % 2 == 0 ? 10 : -10, 0, 10 + 30 * i), "tree");
			Add<RandomMesh>(tree).meshes = new[] { new Mesh { name = "Pine" }, new Mesh { name = "Oak" } };
			// Each lamp gets DimFlares and a LensFlare, at x = 5 and z = 15, 45, 75, 105.
			Add<DimFlares>(Obj("Lamp" + i, props, 5, 4, 15 + 30 * i)).gameObject.AddComponent<LensFlare>();
		}
	}

	// The garage's showcase: both car collections on a turntable, a passing car and a spawner of garage traffic.
	static void Showcase(Garage garage, RotateCarButton rotate)
	{
		// The showcase is a root at z = 500, away from the level course near the origin.
		GameObject showcase = garage.garageObject = Obj("Showcase", null, 0, 0, 500, false);
		GameObject turntable = Obj("Turntable", showcase);
		rotate.carTransform = turntable.transform;
		string[][] intros = { new[] { "Your garage", "Pick a car: the first is yours, the others cost diamonds." },
			new[] { "Delivery vans", "Cargo missions need a van. Drive gently!" } };
		garage.carsGroup = new Garage.CarCollection[2];
		// Six slots, filled at index 3t + j, so each CarNames row can hold at most three names.
		GameObject[] spotLights = new GameObject[6];
		for (int t = 0; t < 2; t++) {
			garage.carsGroup[t] = new Garage.CarCollection { textIntro = intros[t], c = new GameObject[CarNames[t].Length] };
			for (int j = 0; j < CarNames[t].Length; j++) {
				GameObject car = garage.carsGroup[t].c[j] = Obj(CarNames[t][j], turntable);
				CarSkinMaterial skin = Add<CarSkinMaterial>(car);
				skin.objects = new[] { new CarSkinMaterial.GameObjectMaterial { gameObject = Model(Obj("Body", car), CarNames[t][j]),
					materials = new[] { Mat("Red", Color.red), Mat("Blue", new Color(0, 0, 1)), Mat("Black", Color.black) } } };
				skin.spotLight = spotLights[3 * t + j] = Obj("SpotLight", car, 0, 4, 0);
				GameObject left = Model(Obj("WheelL", car, -0.9f, 0.3f, 1.3f), "wheel");
				Add<ContRotation>(left);
				// Only the left front wheel spins; the right one copies its rotation.
				Add<CopyRotation>(Model(Obj("WheelR", car, 0.9f, 0.3f, 1.3f), "wheel")).otherWheel = left.transform;
			}
		}
		Add<SetDisabledChildren>(showcase).childrenGameObjects = spotLights;
		GameObject[] traffic = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// The traffic cars are created with no parent and turned into prefabs. Both HighwayCar
			// objects receive them as garage traffic.
			traffic[i] = Box(Model(new GameObject("TrafficCar" + i), "traffic" + i), 2, 1.5f, 4);
			Add<TrafficCarCollider>(traffic[i]);
			Engine.MakePrefab(traffic[i]);
		}
		HighwayCar(Obj("HighwayAnim", showcase, -40, 0, 30), traffic);
		// The second highway car is also built with no parent and becomes the spawner's only
		// prefab.
		GameObject passing = HighwayCar(new GameObject("HighwayCar"), traffic);
		CarSpawner spawner = Add<CarSpawner>(Obj("CarSpawner", showcase, -40, 0, 35));
		spawner.transform.localEulerAngles = new Vector3(0, 90, 0);
		spawner.Cars = new[] { Engine.MakePrefab(passing) };
		spawner.spawnFrequency = 0.5f;
	}

	static GameObject HighwayCar(GameObject go, GameObject[] traffic)
	{
		HighwayAnim anim = Add<HighwayAnim>(go);
		anim.audioSource = Add<AudioSource>(go);
		anim.masterVolume = 0.5f;
		anim.garageTraffic = traffic;
		// A turn of 90 degrees about y points the car's forward axis along +x, across the
		// showcase.
		go.transform.localEulerAngles = new Vector3(0, 90, 0);
		return go;
	}
}
