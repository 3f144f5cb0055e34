/*
 * Builds a scene's objects in code each time it loads. Build clears the name-to-object and asset
 * tables, then runs that scene's builder, which adds scripts, sets links and data, and returns the
 * names of objects to hide. Build then fills each empty serialized field and finally deactivates
 * the hidden objects. Obj makes one object per name on first request, so builders, Fill and the
 * hide list all share it. Fill maps a field's type and name to an object, a component or a named
 * blank asset, and an array gets eight elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;

/// <summary>
/// Builds each scene's objects when it loads, in place of the engine's scene files, which this
/// repository does not hold: the scripts, their links and data, and the panels that start hidden.
/// Every field still empty then gets the scene object, or blank asset, of the field's name.
/// </summary>
public static class Scenes
{
	public static readonly string[] names = { "Loading", "Menu", "gameplay", "horse2", "curvedworld" };
	/// <summary>
	/// Scene objects by name; the table is rebuilt on every load, so names from the last scene are
	/// never reused.
	/// </summary>
	static Dictionary<string, GameObject> objects;
	/// <summary>
	/// Blank assets keyed by type and name: two fields sharing a name and type get one asset, while
	/// a Texture and a Sprite of the same name stay separate.
	/// </summary>
	static Dictionary<(Type, string), UnityEngine.Object> assets;

	public static void Build (Scene scene)
	{
		objects = new Dictionary<string, GameObject> ();
		assets = new Dictionary<(Type, string), UnityEngine.Object> ();
		Console.WriteLine ("scene " + scene.name);
		// Any name other than the first four builds the curved-world scene.
		string[] hidden = scene.name switch {
			"Loading" => Loading (),
			"Menu" => Menu (),
			"gameplay" => Gameplay (),
			"horse2" => Horse2 (),
			_ => CurvedWorld ()
		};
		// ToList snapshots the scripts because Fill creates objects and adds components during the
		// loop, and changing the dictionary mid-enumeration would throw; components added by Fill
		// are not filled in turn.
		foreach (var script in objects.Values.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ())
			foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if ((field.IsPublic || field.IsDefined (typeof (SerializeField))) && field.GetValue (script) == null)
					field.SetValue (script, Fill (field.FieldType, field.Name));
		// Hiding comes after filling so that the hidden objects are already linked; a name with no
		// object yet is created and then hidden.
		foreach (string name in hidden)
			Obj (name).SetActive (false);
	}

	static string[] Loading ()
	{
		Script<AdsManager> ();
		Script<Loading> ();
		return new string[0];
	}

	static string[] Menu ()
	{
		Script<MenuManager> ();
		Script<MusicManager> ();
		// Archers is extended in place, so the field is not null and Fill leaves it alone.
		Script<ArcherSelection> ().Archers.AddRange (new [] { Archer ("Bay", 600, 500, 0), Archer ("Black", 750, 650, 300), Archer ("White", 900, 800, 600) });
		Script<mainmenumanager> ();
		Script<powerups> ();
		Script<CrossPromoManager> ();
		Script<camerarotation> ("mainmenucam").target = Obj ("horse").transform;
		Obj ("mainmenucam").transform.position = new Vector3 (0, 2, -8);
		foreach (string button in new [] { "buymagnetbutton", "buyboostbutton", "buyshieldbutton" })
			Obj (button).AddComponent<Button> ();
		// 24 names, magnetstars[0]…[7] and so on, in the same form Fill gives array elements, so
		// each star object that Fill makes gets hidden.
		var stars = Enumerable.Range (0, 8).SelectMany (i => new [] { $"magnetstars[{i}]", $"booststars[{i}]", $"sheildstar[{i}]" });
		return new [] { "HorseSelectionPanel", "ShopPanel", "ExitPanel", "RewardedVideoPanel", "GameServicesPanel", "InappPanel",
			"SettingPanel", "LoadingPanel", "settingspanel", "quitpanel", "horseselection", "arrowselection", "shoppanel", "selectioncam",
			"arrowselectionobject", "arrowcoinend", "arrowselectioncamera", "bowselction", "bowselectioncamera", "bowselectioncoinend",
			"bowselectionobject", "horsecoinend", "totalcoins", "totalgems", "shop", "coinsendpanel", "NotEnoughCoins" }.Concat (stars).ToArray ();
	}

	static string[] Gameplay ()
	{
		Script<gamemanager> ();
		GameObject player = Obj ("player");
		player.tag = "Player";
		// The rider sits on the Player-tagged object and starts disabled with speed 1.
		var rider = Script<horsecontroller> ("player");
		rider.enabled = false;
		rider.horsespeed = 1;
		rider.controller = player.AddComponent<CharacterController> ();
		player.AddComponent<AudioSource> ();
		Script<death> ();
		Script<archerbow> ();
		Script<camerashake> ("gameplaycam").enabled = false;
		Script<SmoothFollow> ("gameplaycam").target = player.transform;
		Script<smootharrow> ("deathcam");
		Script<GamePlayHorseColor> ();
		Script<ragdollmaterialchanger> ().horse = Obj ("ragdoll").AddComponent<SkinnedMeshRenderer> ();
		Script<enemymanager> ();
		Script<envirnoment> ();
		Script<horsesounds> ();
		Script<FPSDisplay> ();
		Script<EasyTouch> ();
		// Each of the five parents gets three child markers at world z 10, 20 and 30.
		foreach (string track in new [] { "trackonecoins", "tracktwocoins", "trackthreecoins", "trackfourcoins", "mytargets" })
			for (int z = 10; z <= 30; z += 10) {
				var marker = new GameObject ("marker");
				marker.transform.parent = Obj (track).transform;
				marker.transform.position = new Vector3 (0, 0, z);
			}
		// Prefabs are left out of the engine's object list, so their scripts run only in clones;
		// the table still maps the name, so fields of that name link to the prefab.
		Prefab ("coin", typeof (coinrotate), typeof (MeshRenderer)).tag = "coin";
		Prefab ("enemy");
		Prefab ("arrowprefab", typeof (arrowscript));
		// The clone's particle system reports alive for 0.3 s after it is enabled.
		Prefab ("coinpickparticle", typeof (ParticleSystem), typeof (CFX_AutoDestructShuriken)).GetComponent<ParticleSystem> ().duration = 0.3f;
		return new [] { "pausepanel", "deathpanel", "finaldeath", "quitpanel", "settingspanel", "helppanel", "inappspanel", "deathcam",
			"boostparticel", "sheildparticle", "coinboost", "soundoffbutton" };
	}

	static string[] Horse2 ()
	{
		GameObject horse = Script<horsecontroller2> ().gameObject;
		horse.AddComponent<Animator> ();
		horse.AddComponent<AudioSource> ();
		Script<mySwipeTest> ();
		GameObject camera = Obj ("MainCamera");
		// The MainCamera tag and a Camera component let Camera.main find this object.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return new string[0];
	}

	static string[] CurvedWorld ()
	{
		var manager = Script<Runner_SceneManager> ();
		// Three chunks named chunks[0]…[2] at z 0, 100 and 200, set here so Fill leaves the field
		// alone.
		manager.chunks = Enumerable.Range (0, 3).Select (i => Script<Runner_Chunk> ($"chunks[{i}]")).ToArray ();
		for (int i = 0; i < 3; i++)
			manager.chunks [i].transform.position = new Vector3 (0, 0, 100 * i);
		manager.car = Prefab ("car", typeof (Runner_Car), typeof (Rigidbody));
		return new string[0];
	}

	/// <summary>
	/// Without a name the object is named after the type, so Script&lt;gamemanager&gt;() goes on
	/// "gamemanager".
	/// </summary>
	static T Script<T> (string on = null) where T : MonoBehaviour => Obj (on ?? typeof (T).Name).AddComponent<T> ();

	static GameObject Obj (string name) => objects.TryGetValue (name, out var obj) ? obj : objects [name] = new GameObject (name);

	static GameObject Prefab (string name, params Type[] components)
	{
		// Replaces any object of that name that is already in the table.
		GameObject prefab = objects [name] = Engine.Prefab (name);
		foreach (Type type in components)
			prefab.AddComponent (type);
		return prefab;
	}

	static Archer Archer (string name, float speed, float power, int price)
	{
		var archer = ScriptableObject.CreateInstance<Archer> ();
		archer.name = name;
		archer.speed = speed;
		archer.power = power;
		archer.Price = price;
		return archer;
	}

	// What an empty field of this type and name gets: arrays get 8, named name[i].
	static object Fill (Type type, string name)
	{
		// An array is made only if its element type can itself be filled, probed with name[0]; a
		// GameObject[] field "x" gets x[0]…x[7], and the probe's object is reused as element 0.
		if (type.IsArray && Fill (type.GetElementType (), name + "[0]") != null) {
			var array = Array.CreateInstance (type.GetElementType (), 8);
			for (int i = 0; i < 8; i++)
				array.SetValue (Fill (type.GetElementType (), $"{name}[{i}]"), i);
			return array;
		}
		if (type == typeof (GameObject))
			return Obj (name);
		if (typeof (Component).IsAssignableFrom (type))
			return Obj (name).GetComponents<Component> ().FirstOrDefault (type.IsInstanceOfType) ?? Obj (name).AddComponent (type);
		if (type == typeof (Material))
			return Asset (type, name, () => new Material { mainTexture = (Texture)Fill (typeof (Texture), name) });
		if (type == typeof (Texture) || type == typeof (Sprite) || type == typeof (AudioClip))
			return Asset (type, name, () => (UnityEngine.Object)Activator.CreateInstance (type));
		return null;
	}

	static UnityEngine.Object Asset (Type type, string name, Func<UnityEngine.Object> make)
	{
		// make runs once per key, and the name is set so that Show can print it.
		if (!assets.TryGetValue ((type, name), out var asset)) {
			asset = assets [(type, name)] = make ();
			asset.name = name;
		}
		return asset;
	}
}
