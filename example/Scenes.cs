// The game's scenes, built in code from the game's classes as the engine would load them.
using System;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using SelleLix;
using SolvoVik;

/// <summary>
/// Build is installed as Engine.BuildScene, so LoadScene calls it with the scene's name once the
/// old scene's objects are gone.
/// </summary>
public static class Scenes
{
	public static void Build(string strName)
	{
		switch (strName)
		{
		case "CompanyLogo": CompanyLogo(); break;
		case "Lobby": Lobby(); break;
		case "Loading": Add<Loading>(Make("UI Root", null)); break;
		case "Battle_Forest": Battle(); break;
		case "Menu": Add<GameMainmenu>(Make("UI Root", null)); break;
		// Add returns the Blocked or Warning behaviour, whose transform is that of UI Root, so
		// Waiting is made as UI Root's child.
		case "Blocked": Add<waiting>(Make("Waiting", Add<Blocked>(Make("UI Root", null)).transform)); break;
		case "Warning": Add<waiting>(Make("Waiting", Add<Warning>(Make("UI Root", null)).transform)); break;
		// An unknown name only prints; the engine still records it as the current scene.
		default: Console.WriteLine("no scene " + strName); break;
		}
	}

	/// <summary>
	/// The SelectGarageTank prefab: labels tier, name and status, then sprites 0-2 frame, 3 picture
	/// and 4 lock.
	/// </summary>
	public static void AddPrefabs()
	{
		GameObject objItem = new GameObject("SelectGarageTank");
		objItem.AddComponent<UIButtonMessage>();
		// Children go in this order, so the labels are children 0-2 and the sprites 3-7, and a
		// hierarchy-order search for UISprite gives Frame0 to Lock as 0-4.
		Widgets<UILabel>(objItem, "Tier", "Name", "Status");
		Widgets<UISprite>(objItem, "Frame0", "Frame1", "Frame2", "Picture", "Lock");
		Resources.Add("UI/Lobby/SelectGarageTank", objItem);
	}

	static void CompanyLogo()
	{
		GameObject objCam = Make("Main Camera", null);
		objCam.AddComponent<BloomAndFlares>();
		objCam.AddComponent<VignetteAndChromaticAberration>();
		objCam.AddComponent<ColorCorrectionCurves>();
		TitleScene title = Make("UI Root", null).AddComponent<TitleScene>();
		// m_objCam is set before Fill, which fills only null fields, so no child is made for it;
		// Awake has already run inside AddComponent, and Start sees these fields on the next
		// frame.
		title.m_objCam = objCam;
		Fill(title);
		// lbTouchtoStart exists only once Fill has made it.
		title.lbTouchtoStart.text = "TOUCH TO START";
	}

	static void Lobby()
	{
		GameObject objRoot = Make("UI Root", null);
		Grid("Garage", objRoot).AddComponent<GarageTankAddList>();
		GameObject objItems = Grid("Item", objRoot);
		// One entry a consume item of the account's item inventory.
		for (int i = 0; i < 3; i++)
			Widgets<UILabel>(Make("Item" + i, objItems.transform), "Count", "Name", "Equip");
		// Added after its three item children are made, so they already exist when AddComponent
		// runs its Awake.
		objItems.AddComponent<ConsumeItemAddList>();
	}

	static void Battle()
	{
		Tank tank = Make("Tank", null).AddComponent<Tank>();
		tank.weapon = Make("Weapon", tank.transform).AddComponent<WeaponController>();
		// Cannon first and gun second: the order that TankController.GetWeapon's 0 and 1 stand
		// for.
		tank.weapon.WeaponLists = new WeaponLauncher[] { Launcher(tank.weapon, "Cannon", 30), Launcher(tank.weapon, "Gun", 200) };
		// Disabled, so Frame runs neither its Start nor its Update until a command such as "set
		// Tank.TankAI.enabled true" turns it on.
		tank.gameObject.AddComponent<TankAI>().enabled = false;
		SimpleControl drive = tank.gameObject.AddComponent<SimpleControl>();
		drive.LeftWheels = new GameObject[] { Make("LeftWheel0", tank.transform), Make("LeftWheel1", tank.transform) };
		drive.RightWheels = new GameObject[] { Make("RightWheel0", tank.transform), Make("RightWheel1", tank.transform) };
		drive.LeftTrack = Make("LeftTrack", tank.transform);
		drive.LeftTrack.AddComponent<Renderer>();
		drive.RightTrack = Make("RightTrack", tank.transform);
		drive.RightTrack.AddComponent<Renderer>();
		// The scene's speeds, a second: the tank drives as it did at 30 frames a second.
		drive.wheelsSpeed = 60;
		drive.forwardSpeed = 30;
		drive.rotateSpeed = 30;

		TankController control = Make("TankController", null).AddComponent<TankController>();
		control.TargetTank = tank;

		GameObject objPool = Make("AIFinderPool", null);
		objPool.AddComponent<AIFinderPool>();
		// Targets are children of the pool, which GetNearestTarget scans: from the origin, Target0
		// is 50 away and Target1 is 100 away, so Target0 is chosen first.
		Make("Target0", objPool.transform).transform.position = new Vector3(30, 0, 40);
		Make("Target1", objPool.transform).transform.position = new Vector3(-60, 0, 80);

		GameObject objRoot = Make("UI Root", null);
		TankHUD hud = Add<TankHUD>(objRoot);
		// Move takes the group objects that Fill made for the HUD's GameObject fields and
		// reparents the listed widgets under them.
		Move(hud, "m_objControlUI", "m_sldHP m_sprWeaponIcon m_lbWeaponCount m_lbEnemyCount m_lbKillCount m_lbWave m_lbWaveStart m_lbWaveClear m_tgAutoControl m_lbAutoControl");
		Move(hud, "m_objPause", "m_lbResume m_lbLobby m_lbSensivility m_lbOptSensor m_sldSensitiveOption m_tgHideAutoControl m_lbHideAutoControl m_sldAutoSpeed m_lbAutoSpeed m_lbOptAutoSpeed");
		Move(hud, "m_objResult", "m_sprTankImage m_lbYourTank m_lbTankName m_lbTankTier m_lbYourRecord m_lbYourScore m_lbYourKills m_lbYourHits m_lbDefaultReward m_lbRewardGolds m_lbRewardGems m_lbScore m_lbKills m_lbHits m_lbGolds m_lbGems m_lbExit");
		// GameMenu exists only after Add's Fill, so the menu behaviour goes on afterwards.
		hud.GameMenu.AddComponent<GameMainmenu>();
		Add<GameOverScore>(Make("GameOverScore", objRoot.transform));

		GameManager manager = Make("GameManager", null).AddComponent<GameManager>();
		manager.TankControl = control;
		manager.HUD = hud;

		GameObject objCam = Make("Main Camera", null);
		objCam.AddComponent<CameraController>();
		// Set finds the camera by name, so it runs after Make; each string is converted to the
		// field's type.
		Host.Set("Main Camera.CameraController.speed", "10");
		Host.Set("Main Camera.CameraController.xSensitivity", "2");
		Host.Set("Main Camera.CameraController.ySensitivity", "2");
	}

	static WeaponLauncher Launcher(WeaponController weapon, string strName, int nAmmo)
	{
		WeaponLauncher launcher = Make(strName, weapon.transform).AddComponent<WeaponLauncher>();
		launcher.Ammo = nAmmo;
		return launcher;
	}

	static GameObject Make(string strName, Transform parent)
	{
		GameObject obj = new GameObject(strName);
		obj.transform.parent = parent;
		return obj;
	}

	static T Add<T>(GameObject obj) where T : Component
	{
		T component = obj.AddComponent<T>();
		Fill(component);
		return component;
	}

	/// <summary>
	/// Fills the behaviour's empty public widget and GameObject fields with children named after the
	/// fields, as the scene file would link them.
	/// </summary>
	static void Fill(Component component)
	{
		foreach (FieldInfo field in component.GetType().GetFields())
		{
			// A field counts as a widget when its type derives from Component and comes from the
			// assembly holding GameObject.
			bool bWidget = field.FieldType.Assembly == typeof(GameObject).Assembly && field.FieldType.IsSubclassOf(typeof(Component));
			// Only null fields are filled, so ones set earlier stay; field lbTouchtoStart, for
			// instance, becomes a child object named "lbTouchtoStart".
			if (field.GetValue(component) == null && (bWidget || field.FieldType == typeof(GameObject)))
			{
				GameObject obj = Make(field.Name, component.transform);
				field.SetValue(component, bWidget ? obj.AddComponent(field.FieldType) : obj);
			}
		}
	}

	static void Move(Component component, string strGroup, string strFields)
	{
		GameObject objGroup = (GameObject)component.GetType().GetField(strGroup).GetValue(component);
		// Each space-separated name must be a public field holding a component, whose object is
		// moved under the group object.
		foreach (string strField in strFields.Split(' '))
			((Component)component.GetType().GetField(strField).GetValue(component)).transform.parent = objGroup.transform;
	}

	static void Widgets<T>(GameObject obj, params string[] names) where T : Component
	{
		foreach (string strName in names)
			Make(strName, obj.transform).AddComponent<T>();
	}

	/// <summary>
	/// A scroll view holding a grid; returns the grid.
	/// </summary>
	static GameObject Grid(string strName, GameObject objRoot)
	{
		// For "Garage": GarageScroll under the root with a UIScrollView, and GarageGrid under it
		// with a UIGrid.
		GameObject objScroll = Make(strName + "Scroll", objRoot.transform);
		objScroll.AddComponent<UIScrollView>();
		GameObject objGrid = Make(strName + "Grid", objScroll.transform);
		objGrid.AddComponent<UIGrid>();
		return objGrid;
	}
}
