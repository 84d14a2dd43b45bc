// What MainView's scene file holds that the generic pass can't know: the release switches, the
// gauges' types, tags, where things stand on the play plane, the parts that share one object, the
// buttons that call a method of a controller whose own object always shows.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	static partial class MainView
	{
		// "Class Method" to the button that calls it: a tap reaches the method only while that button shows.
		public static readonly Dictionary<string, GameObject> Buttons = new Dictionary<string, GameObject>();

		static void Place(Transform t, float x, float y)
		{
			t.position = new Vector3(x, y, 0f);
		}

		// A new object at (x, y) from its parent.
		static Transform Point(string name, Transform parent, float x, float y)
		{
			Transform t = new GameObject(name).transform;
			t.SetParent(parent, false);
			t.localPosition = new Vector3(x, y, 0f);
			return t;
		}

		static void Tagged(Transform parent, string name, string tag, float x, float y)
		{
			Point(name, parent, x, y).gameObject.tag = tag;
		}

		// Each part's own arrangements, in MainView.<Part>.cs where a part needs any.
		static partial void Items(GameObject root);
		static partial void Pets(GameObject root);
		static partial void Accessories(GameObject root);
		static partial void Costumes(GameObject root);
		static partial void Online(GameObject root);
		static partial void Texts(GameObject root);

		public static void Arrange(GameObject root)
		{
			Scenes.Get<GameControl>()._isDevMode = false;

			HeroControl hero = Scenes.Get<HeroControl>();
			EnemyControl enemy = Scenes.Get<EnemyControl>();
			SlaveControl slave = Scenes.Get<SlaveControl>();
			StageControl stage = Scenes.Get<StageControl>();
			hero.gameObject.tag = "Hero";
			enemy.gameObject.tag = "Enemy";
			slave.gameObject.tag = "Slave";
			enemy.type = GageControl.GageType.Enemy;

			// The hero walks in from the left to the point before the enemy; the helper waits behind
			// him and carries what falls between them to the bag.
			Place(hero.transform, -3f, -1f);
			Place(stage.EnemySpawnPoint, 2f, -1f);
			Place(enemy.transform, 2f, -1f);
			Tagged(enemy.transform, "Target", "Target", -1.2f, 0f);
			Place(slave.transform, -2f, -1.5f);
			Place(slave.SlaveSide, -2f, -1.5f);
			Place(slave.bag, -3.5f, 2f);
			enemy.bagTransform = slave.bag;
			Tagged(root.transform, "StartPosition", "StartPosition", -1.5f, -2f);
			Tagged(root.transform, "EndPosition", "EndPosition", 1f, -1f);

			// The enemy's body is the trigger that the hero's sword enters on each swing.
			BoxCollider2D body = enemy.eCollider;
			body.size = new Vector2(1f, 2f);
			body.isTrigger = true;
			body.gameObject.AddComponent<EnemyCollider>();
			hero.swordCollder.size = new Vector2(0.3f, 0.3f);
			hero.swordCollder.transform.localPosition = new Vector3(-5f, 0f, 0f);

			// Pets[i] is pet i + 1, hidden until summoned; the dragon's object breathes fire while shown.
			PetControl pets = Scenes.Get<PetControl>();
			for (int i = 0; i < pets.Pets.Length; i++)
			{
				pets.Pets[i].PetType = (PetData.PetSort)(i + 1);
				pets.Pets[i].gameObject.SetActive(false);
			}
			Scenes.Fill(pets.Pets[0].gameObject.AddComponent<PetDragonControl>(), 1);

			// One view, one game UI and one accessory and tournament button each, named by several controllers.
			AccessoryManager accessory = Scenes.Get<AccessoryManager>();
			Scenes.Get<AccessoryViewController>().AccessoryView = accessory.AccessoryView;
			accessory.AccessoryView.SetActive(false);
			TournamentControl tournament = Scenes.Get<TournamentControl>();
			tournament.GameControlUI = accessory.GameUI;
			GameControl control = Scenes.Get<GameControl>();
			Object.Destroy(control.AccessoryBtn);
			Object.Destroy(control.TournamentBtn);
			control.AccessoryBtn = tournament.AccessoryBtn;
			control.TournamentBtn = tournament.TournamentBtn;
			Buttons["AccessoryManager GoAccessoryView"] = tournament.AccessoryBtn;
			Buttons["TournamentControl TournamentStart"] = tournament.TournamentBtn;

			Items(root);
			Pets(root);
			Accessories(root);
			Costumes(root);
			Online(root);
			Texts(root);
		}
	}
}
