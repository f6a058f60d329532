// The start: does Unity's part for the home scene, delivers the clicks named as NGUI would, and
// prints what a player sees after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each button object, keyed by its enumButtonMenu name; Home fills it and Click looks names up
	/// here, so a second Home replaces the entries.
	/// </summary>
	public static Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	public static void Main(string[] args)
	{
		// The installer must be set before Home builds the scene and runs its first frame;
		// --installer=com.amazon.venezia, for example, makes VarsManager.isAmazon true.
		foreach (string a in args.Where(a => a.StartsWith("--installer=")))
			Application.installerName = a.Substring("--installer=".Length);
		Home();
		show();
		// Every other argument is a button name, clicked in order with the screen printed after
		// each; once a click has ended the player, as QuitYes does, the rest are dropped.
		foreach (string a in args.Where(a => !a.StartsWith("--")))
		{
			if (!Application.isPlaying)
				break;
			if (!Click(a))
				Console.WriteLine("no button " + a + ", skipped");
			show();
		}
	}

	// The home scene: the managers, the menu, a button for each enumButtonMenu.
	public static void Home()
	{
		GameObject managers = new GameObject("Managers");
		// Adding a component sends its Awake and OnEnable at once here, so each manager's Awake
		// runs in this order, before any Start.
		foreach (Type t in new[] { typeof(GlobalManager), typeof(VarsManager), typeof(SoundManager), typeof(CloudManager), typeof(ManagerAch) })
			managers.AddComponent(t);
		managers.AddComponent<LoadTextures>().textures = new List<Sprite> { new Sprite() };

		GameObject menu = new GameObject("Menu");
		// One root per enumHomeRoot name in declaration order, so root i matches (int)root in
		// switchDisplay.
		menu.AddComponent<UIHomeManager>().roots = Enum.GetNames(typeof(GlobalEnums.enumHomeRoot)).Select(n => new GameObject(n)).ToArray();
		ManagerMenus menus = menu.AddComponent<ManagerMenus>();
		// Each public field that ManagerMenus itself declares, bools aside, gets a new object, or
		// for a non-GameObject type a new object carrying a component of that type; this happens
		// after ManagerMenus' Awake but before the first frame's Start.
		foreach (FieldInfo f in typeof(ManagerMenus).GetFields().Where(f => f.DeclaringType == typeof(ManagerMenus) && f.FieldType != typeof(bool)))
		{
			GameObject g = new GameObject(f.Name);
			f.SetValue(menus, f.FieldType == typeof(GameObject) ? g : g.AddComponent(f.FieldType));
		}
		foreach (GameObject g in new[] { menus.facebook, menus.share, menus.settings })
			g.AddComponent<UIAnchor>();
		menus.btnAchievements.gameObject.AddComponent<BoxCollider>();
		menus.btnLeaderboards.gameObject.AddComponent<BoxCollider>();
		menus.dialogGameService.AddComponent<UIPanel>();
		menus.dialogGameService.SetActive(false);

		foreach (GlobalEnums.enumButtonMenu b in Enum.GetValues(typeof(GlobalEnums.enumButtonMenu)))
		{
			buttons[b.ToString()] = new GameObject(b.ToString());
			buttons[b.ToString()].AddComponent<ButtonMenuManager>().buttonType = b;
		}
		Engine.Frame();
	}

	// Clicks that button, then runs a frame; false when it is not in the scene.
	public static bool Click(string name)
	{
		GameObject button;
		// The null test also catches a button destroyed by a level load, since a destroyed Object
		// compares equal to null.
		if (!buttons.TryGetValue(name, out button) || button == null)
			return false;
		button.SendMessage("OnClick");
		Engine.Frame();
		return true;
	}

	static void show()
	{
		ManagerMenus m = ManagerMenus.Instance;
		// m compares equal to null once the menu has been destroyed, as by a level load, so the
		// background position is printed instead.
		if (!Application.isPlaying)
			Console.WriteLine("== the player has ended");
		else if (m == null)
			Console.WriteLine("== level loaded, background at x=" + GlobalManager.Instance.transform.position.x);
		else
		{
			Console.WriteLine("== screen " + UIHomeManager.Instance.roots.First(r => r.activeSelf).name + ", music " + m.musicOn.activeSelf + ", sound " + m.soundOn.activeSelf + ", facebook " + m.facebookOn.activeSelf);
			if (m.dialogGameService.activeSelf)
				Console.WriteLine("== game services dialog: " + m.gameServicesConnected.text + ", achievements " + m.btnAchievements.isEnabled + ", leaderboards " + m.btnLeaderboards.isEnabled);
			if (GlobalManager.Instance.currentHomeRoot == GlobalEnums.enumHomeRoot.About)
				Console.WriteLine(m.aboutLabel.text);
		}
	}
}
