// Plays the animation events the game's flow waits on (the clips are art and are not here), and
// prints what a player would see change on screen: texts, the hero's moves, items on the ground.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	static class Director
	{
		static readonly List<KeyValuePair<float, Action>> due = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<Text, string> seen = new Dictionary<Text, string>();
		static Text[] texts = new Text[0];
		static Logo logo;
		static int frame, items;

		static void At(float delay, Action a) { due.Add(new KeyValuePair<float, Action>(Time.time + delay, a)); }

		public static void Frame()
		{
			foreach (var d in due.Where(d => d.Key <= Time.time).ToList()) { due.Remove(d); d.Value(); }
			// Logo: the clip that AnimStart enables calls Login, then GoNextView when it ends.
			Logo l = UnityEngine.Object.FindObjectOfType<Logo>();
			if (l != null && l != logo && l.LogoAnim.enabled)
			{
				logo = l;
				At(1f, () => { if (l != null) l.SendMessage("Login"); });
				At(2f, () => { if (l != null) l.SendMessage("GoNextView"); });
			}
			HeroSwing();
			PetTrace();
			// A fairy shot's explosion clip ends by calling Deactive.
			foreach (FairyAttackObject shot in UnityEngine.Object.FindObjectsOfType<FairyAttackObject>())
				if (shot.ExplosionAnim.GetBool("Explosion"))
				{
					shot.ExplosionAnim.ResetTrigger("Explosion");
					At(0.5f, () => shot.SendMessage("Deactive"));
				}
			Trace();
		}

		// Each attack clip swings the sword through the enemy's trigger once.
		static void HeroSwing()
		{
			HeroControl hero = HeroControl.current;
			if (hero == null) return;
			Animator anim = hero.GetComponent<Animator>();
			foreach (string t in new[] { "Walk", "Idle", "Attack1", "Attack2", "Attack3", "Die", "Revive" })
			{
				if (!anim.GetBool(t)) continue;
				anim.ResetTrigger(t);
				Console.WriteLine("hero: " + t);
				if (!t.StartsWith("Attack")) continue;
				Transform sword = hero.swordCollder.transform;
				At(0.15f, () => { if (EnemyControl.current != null) sword.position = EnemyControl.current.eCollider.transform.position; });
				At(0.3f, () => { sword.localPosition = new Vector3(-5f, 0f, 0f); });
			}
		}

		// Where each pet stands (or that it is away), and the sprites the helper's body parts wear.
		static readonly Dictionary<PetMovement, string> petAt = new Dictionary<PetMovement, string>();
		static string look;
		static void PetTrace()
		{
			if (PetControl.current == null || frame % 30 != 0) return;
			Vector3 h = HeroControl.current.transform.position;
			foreach (PetMovement p in PetControl.current.Pets)
			{
				Vector3 v = p.transform.position;
				string at = p.gameObject.activeInHierarchy ? string.Format("at {0:0.0}, {1:0.0} (hero at {2:0.0}, {3:0.0})", v.x, v.y, h.x, h.y) : "away";
				string old;
				if ((petAt.TryGetValue(p, out old) || at != "away") && old != at) Console.WriteLine("pet " + p.PetType + ": " + (petAt[p] = at));
			}
			string l = string.Join(" ", SlaveControl.current.GetComponentsInChildren<SpriteRenderer>(true).Select(r => r.sprite != null ? r.sprite.name : "-"));
			if (l != look) Console.WriteLine("helper wears: " + (look = l));
		}

		static void Trace()
		{
			if (frame++ % 30 == 0)
				texts = Engine.AllObjects.SelectMany(g => g.GetComponents<Text>()).ToArray();
			foreach (Text t in texts)
			{
				if (t == null || !t.gameObject.activeInHierarchy || string.IsNullOrEmpty(t.text) || t.name.Contains("hadow")) continue;
				string old;
				if (seen.TryGetValue(t, out old) && old == t.text) continue;
				seen[t] = t.text;
				Transform p = t.transform.parent;
				Console.WriteLine("text " + (p != null ? p.name + "/" : "") + t.name + ": " + t.text.Replace("\n", " / "));
			}
			int n = GameObject.FindGameObjectsWithTag("Item").Length;
			if (n != items) Console.WriteLine("items on the ground: " + (items = n));
		}
	}
}
