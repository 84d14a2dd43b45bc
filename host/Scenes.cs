// The scenes Logo and MainView, built the way a scene load works (the scene files are Unity's and
// are not here): every object made while nothing wakes, inspector fields set, then Awake and
// OnEnable run on all of them. Each component class that MainView's code uses gets one object
// named after the class; a field that names another such class points at it; an engine-type field
// gets a child object of that type; art is blank placeholders; prefabs wait under an inactive
// root; the tables below and MainView set what the generic pass can't know.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	static class Scenes
	{
		static readonly Assembly game = typeof(GameControl).Assembly;
		static readonly Dictionary<Type, Component> single = new Dictionary<Type, Component>();
		static GameObject prefabs;
		static readonly int ItemSorts = Enum.GetValues(typeof(ItemData.ItemSort)).Length;

		// Classes that stand many times (cells, prefabs, parts) or are only bases of others, and the
		// classes of other scenes or of the editor: no object of their own in MainView.
		static readonly HashSet<string> notSingle = new HashSet<string> {
			"GageControl", "MoveControl", "HeroHitControl", "EnemyAttackControl", "WebAccess", "Conversation",
			"HeroTypeSetting", "HeroTypeCell", "Logo", "ReloadMainView", "Loading", "TileMapGenerator",
			"GenerateRandomTileMap", "FloorSetting", "BackgroundScrollSetting", "ScreenshotMode", "FrameUI",
			"AccessoryEquipBtn", "AccessoryListViewCell", "AccessoryMergeCell", "AddedFairyEffect", "BackgroundItem",
			"BackgroundScroll", "BackgroundTheme", "BerserkBtn", "CoinEffect", "EnemySprites", "EnemyCollider",
			"EquipCell", "EquipExplainCell", "EquipUpgradeCell", "EquipedPetBtn", "FairyAttackObject", "FairyCell",
			"ItemThrow", "PetDragonFire", "PetEquipCell", "PetMovement", "PowerUpControl", "PowerUpgradeCell",
			"RankCell", "SegmentItem", "SellItemCell", "ShadowText", "TalkBalloonControl", "TextControl",
			"TimeStoneCell", "TournamentToggleItem", "Ac_ToggleItem", "ManagerCostumeCell", "AccessoryGetBtn",
			"LayerControl", "ParticleLayerSetting", "SortingChange", "UpgradeNeedItemControl", "iTween", "PetDragonControl",
		};

		// Standalone cells with a type field: one object each value, named Class.Value.
		static readonly Dictionary<string, string> enumCells = new Dictionary<string, string> {
			{ "PowerUpgradeCell", "upgradeType" }, { "BerserkBtn", "potionType" }, { "Ac_ToggleItem", "sort" },
			{ "TournamentToggleItem", "sort" }, { "AccessoryGetBtn", "sort" },
		};

		// Fields whose object is a prefab that a pool or spawner clones.
		static readonly HashSet<string> prefabFields = new HashSet<string> {
			"ItemThrowPool.itemThrow", "CoinPool.CoinImage", "DamageTextPool.textCon", "DamageTextPool.BuffTextCon",
			"FairyAttackObjectPool.fairyAttack", "AddedFairyPool.fairyEffect", "PowerUpPool.PowerUp",
			"PetDragonControl.DragonFire", "AccessoryListViewControl.Cell", "RankScrollControl.rankCell",
			"AudioSourcePool.audioObject", "EnemyControl.Items", "ManagerCostumeScrollView.Cell",
		};

		// Components the code finds beside its own on the same object.
		static readonly Dictionary<string, Type> companions = new Dictionary<string, Type> {
			{ "HeroControl", typeof(Animator) }, { "SlaveControl", typeof(Animator) }, { "SegmentItem", typeof(UnityEngine.UI.Toggle) },
			{ "Ac_ToggleItem", typeof(UnityEngine.UI.Toggle) }, { "TournamentToggleItem", typeof(UnityEngine.UI.Toggle) },
		};

		// Array lengths the code indexes (the rest get ten).
		static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
			{ "HeroControl.HeroSprites", 8 }, { "HeroShowControl.HeroOriginSprites", 8 }, { "HeroTypeSetting.HeroSprites", 8 },
			{ "HeroTypeSetting.HeroOriginSprites", 8 }, { "BossSprites.BossImages", 100 }, { "BossSprites2.BossSprites", 100 },
			{ "BossSprites2.BossKnights", 9 }, { "BackgroundScrollControl.Effects", 5 }, { "CommunicationControl.Hero", 4 },
			{ "CommunicationControl.Slave", 4 }, { "CommunicationControl.NPC", 4 }, { "CommunicationControl.Enemy", 4 },
			{ "TimeStoneControl.Icons", 8 }, { "PowerUpgradeCell.iconImages", 6 }, { "SoundControl.AttackAudioClips", 3 },
			{ "EnemyData.EnemySpriteContainer", 3 }, { "AccessoryListViewCell.StarGrades", AccessoryData.MaxGrade },
			{ "AccessoryEquipControl.btns", AccessorySaveData.MaxEquipCount }, { "AccessoryMergeControl.cells", AccessorySaveData.MergeItemCount },
			{ "PetControl.Btns", PetData.MaxEquipedPet }, { "PetControl.PetPostion", 3 }, { "PetDragonControl.tagets", 3 }, { "EnemyControl.HitEffects", 3 },
			{ "SettingControl.CloudBtns", 2 }, { "ItemData.ItemImages", ItemSorts },
			{ "AccessoryControl.AcSprites", 4 }, { "AccessoryExplain.EffectTexts", AccessoryData.MaxGrade }, { "ItemData.ItemPopUpImages", ItemSorts },
		};

		// Children the code collects with GetComponentsInChildren, in the order it gives them meaning.
		static readonly Dictionary<string, int> children = new Dictionary<string, int> {
			{ "FairyPanelControl.CellContainer:FairyCell", 10 },
			{ "TimeStoneControl:TimeStoneCell", 8 },
			{ "SellItemControl.cellPanel:SellItemCell", ItemSorts - 1 },
			{ "SegmentControl:SegmentItem", 5 },
			{ "EquipScrollView:HeroTypeCell", Enum.GetValues(typeof(EquipData.EquipType)).Length },
			{ "BackgroundScrollControl.ThemeObject:BackgroundTheme", 100 },
			{ "BackgroundScrollControl.FloorObject:SpriteRenderer", 3 },
		};

		public static GameObject Find(string name)
		{
			GameObject found = null;
			foreach (GameObject go in Engine.AllObjects)
				if (go.name == name && (found == null || go.activeInHierarchy)) found = go;
			return found;
		}

		public static void Load(string level)
		{
			Engine.UnloadScene();
			single.Clear();
			Console.WriteLine("host: scene " + level);
			Engine.BeginScene();
			GameObject root = new GameObject(level);
			prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			if (level == "Logo") Add(root, typeof(Logo));
			else
			{
				foreach (Type t in game.GetTypes().Where(IsSceneClass).OrderBy(t => t.Name))
					if (!notSingle.Contains(t.Name)) Add(root, t);
				foreach (var cell in enumCells)
				{
					Type t = game.GetType(cell.Key);
					FieldInfo f = t.GetField(cell.Value);
					foreach (object v in Enum.GetValues(f.FieldType))
					{
						Component c = New(t, cell.Key + "." + v, root);
						f.SetValue(c, v);
						Fill(c, 1);
					}
				}
			}
			foreach (Component c in single.Values.ToList()) Fill(c, 0);
			if (level == "MainView") MainView.Arrange(root);
			else Get<Logo>().LogoAnim.enabled = false;
			Engine.EndScene();
		}

		static bool IsSceneClass(Type t)
		{
			return typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace == null && !t.IsNested;
		}

		static void Add(GameObject root, Type t)
		{
			single[t] = New(t, t.Name, root);
		}

		public static T Get<T>() where T : Component { return (T)single[typeof(T)]; }

		static Component New(Type t, string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			if (t == typeof(Transform)) return go.transform;
			Type with;
			if (companions.TryGetValue(t.Name, out with)) go.AddComponent(with);
			return go.AddComponent(t);
		}

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(HideInInspector), false)
						&& !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
						yield return f;
		}

		// Fills the inspector fields of one component, and its children's.
		public static void Fill(Component c, int depth)
		{
			Type type = c.GetType();
			foreach (var kid in children)
			{
				string[] key = kid.Key.Split(':');
				if (!key[0].Contains(".") && IsA(type, key[0])) AddChildren(c.gameObject, key[1], kid.Value);
			}
			foreach (FieldInfo f in Fields(type))
			{
				string key = f.DeclaringType.Name + "." + f.Name;
				Type ft = f.FieldType;
				if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
				{
					int n; if (!lengths.TryGetValue(type.Name + "." + f.Name, out n) && !lengths.TryGetValue(key, out n)) n = 10;
					Array a = Array.CreateInstance(ft.GetElementType(), n);
					string elem = ft.GetElementType().Assembly == game ? ft.GetElementType().Name : f.Name;
					for (int i = 0; i < n; i++) a.SetValue(Make(ft.GetElementType(), elem + i, c.gameObject, depth), i);
					f.SetValue(c, a);
				}
				else if (typeof(Object).IsAssignableFrom(ft) && f.GetValue(c) as Object == null)
				{
					GameObject parent = prefabFields.Contains(key) ? prefabs : c.gameObject;
					object made = Make(ft, f.Name, parent, depth);
					f.SetValue(c, made);
					foreach (var kid in children)
						if (kid.Key.StartsWith(type.Name + "." + f.Name + ":") || kid.Key.StartsWith(key + ":"))
							AddChildren((GameObject)made, kid.Key.Split(':')[1], kid.Value);
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(ft));
			}
		}

		static bool IsA(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name) return true;
			return false;
		}

		static void AddChildren(GameObject parent, string typeName, int n)
		{
			Type t = game.GetType(typeName) ?? typeof(SpriteRenderer).Assembly.GetType("UnityEngine." + typeName);
			for (int i = 0; i < n; i++)
			{
				Component c = New(t, typeName + i, parent);
				if (t.Assembly == game) Fill(c, 1);
			}
		}

		static object Make(Type t, string name, GameObject parent, int depth)
		{
			if (t == typeof(GameObject)) return New(typeof(Transform), name, parent).gameObject;
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (t.Assembly == game)
				{
					Component s = single.Where(p => t.IsAssignableFrom(p.Key)).Select(p => p.Value).FirstOrDefault();
					if (s != null) return s;
					if (depth > 3) return null;
					Component cell = New(t, name, parent);
					Fill(cell, depth + 1);
					return cell;
				}
				if (t == typeof(Transform)) return New(t, name, parent).transform;
				if (t == typeof(Collider2D)) t = typeof(BoxCollider2D);
				if (t == typeof(Renderer)) t = typeof(SpriteRenderer);
				return New(t, name, parent);
			}
			// Art is a blank placeholder of one unit, so widths read from its bounds are not zero.
			Object asset = t == typeof(Sprite) ? Sprite.Create(null, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f)) : (Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}
	}
}
