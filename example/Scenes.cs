// What the scene files would hold: each scene's objects, tags and names, and the scripts' public
// fields wired. Nothing more is built than a script looks up or uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load runs each registered builder with building set, so AddComponent wakes no script
/// until the whole scene exists. Buttons is never cleared here; a key keeps its button until a
/// later scene assigns it again, as "Free_Clcik" is in both Splace and ChooseLevel.
/// </summary>
static class Scenes
{
	// The button that each method is wired to, where a script turns that button on and off.
	public static readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();

	public static void Register()
	{
		Engine.Scenes["Splace"] = Splace;
		Engine.Scenes["Choose level"] = ChooseLevel;
		Engine.Scenes["Choose truck"] = ChooseTruck;
		// The single script here gets only what Wire fills in.
		Engine.Scenes["Loding..."] = () => Wire(new GameObject("Loading").AddComponent<Loading>());
		Engine.Scenes["off road map"] = OffRoadMap;
	}

	static void Splace()
	{
		new GameObject("Mobile_AD").AddComponent<GoogleMobileAdsDemoScript>();
		var sound = new GameObject("forSound");
		BGSound bg = sound.AddComponent<BGSound>();
		// Each public field that BGSound itself declares gets a child object of the same name
		// holding an AudioSource. Only BackGroundSound and playarea1 loop, and Show prints
		// looping, playing sources as music.
		foreach (FieldInfo f in typeof(BGSound).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			var source = Child(sound, f.Name).AddComponent<AudioSource>();
			source.loop = f.Name == "BackGroundSound" || f.Name == "playarea1";
			f.SetValue(bg, source);
		}
		sound.AddComponent<AudioListener>();

		Splace menu = new GameObject("Splace").AddComponent<Splace>();
		// Two textures each, named SoundT0, SoundT1 and MuteT0, MuteT1.
		menu.SoundT = Textures("SoundT", 2);
		menu.MuteT = Textures("MuteT", 2);
		Wire(menu);
		// This is read after Wire so that the field already holds its button object.
		Buttons["Free_Clcik"] = menu.FreeButton;

		// The screen-sized canvas, and one element on it that BTScale fits.
		var screen = UI<Canvas>("Canvas").GetComponent<RectTransform>();
		screen.sizeDelta = new Vector2(1600, 720);
		BTScale scale = UI<BTScale>("PlayButton");
		scale.transform.parent = screen;
		scale.parentsize = screen;
		scale.realwidth = 300;
		scale.realheight = 120;
	}

	static void ChooseLevel()
	{
		ChooseLevel select = new GameObject("ChooseLevel").AddComponent<ChooseLevel>();
		// Lock1 to Lock25 land at indexes 0 to 24, and Wire skips this field because it is already
		// set.
		select.Lock = Enumerable.Range(1, 25).Select(n => UI<RawImage>("Lock" + n)).ToArray();
		Wire(select);
		Buttons["Free_Clcik"] = select.FreeButton;
		Buttons["Left_Button"] = select.Left;
		Buttons["Right_Click"] = select.Right;
	}

	static void ChooseTruck()
	{
		ChosseTruck shop = new GameObject("ChosseTruck").AddComponent<ChosseTruck>();
		// Four trucks, Truck0 to Truck3, of which only Truck0 starts active. Rotation_CarChoose
		// makes Show print its heading.
		shop.User_Truck = Enumerable.Range(0, 4).Select(n =>
		{
			var truck = new GameObject("Truck" + n);
			truck.AddComponent<Rotation_CarChoose>();
			truck.SetActive(n == 0);
			return truck;
		}).ToArray();
		shop.BuyButton = UI<Button>("BuyButton").gameObject;
		shop.PriceT = UI<Text>("PriceText");
		shop.PriceText = shop.PriceT.gameObject;
		Wire(shop);
		// The buy method is gated by the Button on the BuyButton object that was built above.
		Buttons["Buy_Click"] = shop.BuyButton.GetComponent<Button>();
	}

	static void OffRoadMap()
	{
		// The MainCamera tag makes Show print this object's position.
		var main = new GameObject("Main Camera") { tag = "MainCamera" };
		PLAY_AREA play = main.AddComponent<PLAY_AREA>();
		Level level = main.AddComponent<Level>();
		// Engine.Awaken ignores enabled, so Level still gets Awake. Engine.Runs skips disabled
		// behaviours, so Level gets no Start or Update until a script enables it.
		level.enabled = false;
		BRAVELINSmoothCamera follow = main.AddComponent<BRAVELINSmoothCamera>();
		// The follow camera and the play area share this one RCC_Camera.
		play.Rcc_Cam = follow.RCC_C = new GameObject("RCC Camera").AddComponent<RCC_Camera>();
		Wire(play);
		// Wire leaves bars empty, so the life bar is set full after wiring.
		play.CarLife.fillAmount = 1;
		Buttons["Full_Time"] = play.WatchVideoTime;
		Buttons["Full_Life"] = play.WatchVideoLife;
		follow.AngleImage = Enumerable.Range(0, 6).Select(n => UI<RawImage>("AngleImage" + n)).ToArray();
		follow.BlackAngleSpr = Textures("Black", 6);
		follow.GreenAngleSpr = Textures("Green", 6);

		var parking = new GameObject("ParkingLoding");
		Image parkL = UI<Image>("ParkL");
		parkL.fillAmount = 0;
		parkL.transform.parent = parking.transform;
		RawImage hint = UI<RawImage>("CheckPoint");
		// All wheels start on this shared ground, so GetGroundHit succeeds until "park" swaps in
		// the bay's collider.
		Collider ground = new GameObject("Ground").AddComponent<Collider>();
		follow.UserTruck = Enumerable.Range(0, 4).Select(n =>
		{
			var truck = new GameObject("Truck" + n);
			truck.AddComponent<RCC_CarControllerV3>();
			truck.AddComponent<Rigidbody>();
			CarDriver driver = truck.AddComponent<CarDriver>();
			WheelCollider Wheel(string name)
			{
				var wheel = Child(truck, name).AddComponent<WheelCollider>();
				wheel.ground = ground;
				return wheel;
			}
			driver.FrontLeftWheel = Wheel("FrontLeftWheel");
			driver.FrontRightWheel = Wheel("FrontRightWheel");
			driver.RearLeftWheel = Wheel("RearLeftWheel");
			driver.RearRightWheel = Wheel("RearRightWheel");
			Child(truck, "TruckCamera").AddComponent<Camera>();
			// All four trucks share one life bar, parking bar, Level and hint image, so whichever
			// truck drives updates the same UI.
			driver.CarLife = play.CarLife;
			driver.ParkL = parkL;
			driver.ParkingLoding = parking;
			driver.LVL = level;
			driver.CheckPoint = hint;
			return truck;
		}).ToArray();

		// A prefab is not listed in Engine.objects, so "park" only finds Instantiate copies. Copy
		// keeps the tag and the Collider.
		level.ParkingPlace = GameObject.Prefab("ParkingPlace");
		level.ParkingPlace.tag = "Parking";
		level.ParkingPlace.AddComponent<Collider>();
		level.LevelObjects = Enumerable.Range(1, 25).Select(n => Hidden("Level" + n)).ToArray();
		level.AllCheckPoints = Enumerable.Range(1, 25).Select(n =>
		{
			Transform group = Hidden("CheckPoints" + n);
			// Each group gets three children named CheckPoint, each with a Collider. They stay out
			// of Engine.Active while their group is hidden.
			for (int i = 0; i < 3; i++) Child(group.gameObject, "CheckPoint").AddComponent<Collider>();
			return group;
		}).ToArray();
		// These stay active, so "hit Barrel", "hit City" and "water" always find them.
		foreach (string tag in new[] { "Barrel", "City", "Water" })
			new GameObject(tag) { tag = tag }.AddComponent<Collider>();
	}

	// Fills each plain UI field left empty with an object named after the field; dialogs start
	// hidden and bars empty.
	static T Wire<T>(T script) where T : MonoBehaviour
	{
		Type[] plain = { typeof(Canvas), typeof(Text), typeof(Image), typeof(RawImage), typeof(Button), typeof(Animation) };
		// GetFields returns public instance fields, inherited ones included. Fields a builder has
		// already set are skipped, which is why builders call Wire after their own assignments.
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => plain.Contains(f.FieldType) && f.GetValue(script) == null))
		{
			var ui = (Behaviour)new GameObject(f.Name, typeof(RectTransform)).AddComponent(f.FieldType);
			// A disabled canvas is left out of Show until a script enables it.
			if (ui is Canvas) ui.enabled = false;
			if (ui is Image image) image.fillAmount = 0;
			f.SetValue(script, ui);
		}
		return script;
	}

	static T UI<T>(string name) where T : Component, new()
	{
		return new GameObject(name, typeof(RectTransform)).AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Hidden objects stay in Engine.objects but not in Engine.Active. Find skips them, and Awake
	/// waits for SetActive(true).
	/// </summary>
	static Transform Hidden(string name)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return g.transform;
	}

	static Texture[] Textures(string name, int count)
	{
		return Enumerable.Range(0, count).Select(n => new Texture { name = name + n }).ToArray();
	}
}
