/*
 * Tests the editor layout components and two debug displays. Each layout test ticks a component's
 * nowSetting flag as the inspector would and runs Engine.Frame for the layout to happen. The floor
 * test nests three-tile floors under a background strip. The tile-map test checks grid positions
 * before and after a cell is added. The last two tests read an FPS label and a dev log. Each test
 * starts from a reset engine and its own temporary data folder.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// The editor's layout tools, ticked as in the inspector and run for a frame, and the debug displays.
	public class ToolTests
	{
		public ToolTests()
		{
			Engine.Reset();
			Engine.DataPath = Directory.CreateTempSubdirectory("tools").FullName;
		}

		/// <summary>
		/// Creates a named object holding T, placed under the parent.
		/// </summary>
		static T Child<T>(GameObject parent, string name) where T : Component
		{
			T c = new GameObject(name).AddComponent<T>();
			c.transform.SetParent(parent.transform);
			return c;
		}

		// A floor of three tiles 2.5604 wide (256.04 pixels at 100 a unit).
		static FloorSetting Floor(GameObject parent)
		{
			FloorSetting floor = Child<FloorSetting>(parent, "floor");
			for (int i = 0; i < 3; i++)
				Child<SpriteRenderer>(floor.gameObject, "tile").sprite = Sprite.Create(null, new Rect(0, 0, 256.04f, 100), new Vector2(0.5f, 0.5f));
			// The ticked flag makes the next frame lay the tiles out.
			floor.nowSetting = true;
			return floor;
		}

		[Fact]
		public void FloorTilesOverlapByAHundredthAndTheFloorsStandSideBySide()
		{
			GameObject background = new GameObject("background");
			FloorSetting[] floors = { Floor(background), Floor(background) };
			BackgroundScrollSetting strip = background.AddComponent<BackgroundScrollSetting>();
			Engine.Frame();
			SpriteRenderer[] tiles = floors[1].GetComponentsInChildren<SpriteRenderer>();
			// After one frame the tiles sit 2.55 apart, the floor's tileSize is three steps
			// (7.65), and the flag is cleared.
			Assert.Equal(new[] { 0f, 2.55f, 5.1f }, System.Array.ConvertAll(tiles, t => (float)System.Math.Round(t.transform.localPosition.x, 4)));
			Assert.Equal(7.65f, floors[0].tileSize, 4);
			Assert.False(floors[0].nowSetting);

			// Ticking the strip makes it place the floors end to end, each one tileSize after the
			// last.
			strip.nowSetting = true;
			Engine.Frame();
			Assert.Equal(new[] { 0f, 7.65f }, System.Array.ConvertAll(floors, f => (float)System.Math.Round(f.transform.localPosition.x, 4)));
		}

		[Fact]
		public void TileMapCellsAreLaidOutRowByRowAndAgainWhenOneIsAdded()
		{
			GameObject map = new GameObject("map");
			// The generator and its six cells are set up while the map is inactive, and the layout
			// is checked after activation and one frame.
			map.SetActive(false);
			map.AddComponent<TileMapGenerator>().tileX = 4;
			for (int i = 0; i < 6; i++) Child<Transform>(map, "cell");
			map.SetActive(true);
			Engine.Frame();
			// With 4 cells a row at 0.16 spacing, index 5 is column 1 of row 1 (0.16, -0.16), and
			// index 3 ends row 0 at x = 0.48.
			Assert.Equal(new Vector3(0.16f, -0.16f, 0), map.transform.GetChild(5).localPosition);
			Assert.Equal(new Vector3(0.48f, 0, 0), map.transform.GetChild(3).localPosition);

			// A seventh cell is laid out on the next frame with no reactivation: index 6 is column
			// 2 of row 1 (0.32, -0.16).
			Child<Transform>(map, "cell");
			Engine.Frame();
			Assert.Equal(new Vector3(0.32f, -0.16f, 0), map.transform.GetChild(6).localPosition);
		}

		[Fact]
		public void FrameUIShowsTheFramesASecondEveryHalfSecond()
		{
			Text label = new GameObject("fps").AddComponent<Text>();
			label.gameObject.AddComponent<FrameUI>();
			// Sixteen frames run past the first half-second update, and the label shows the rate
			// with two decimals.
			for (int i = 0; i < 16; i++) Engine.Frame();
			Assert.Equal("30.00 FPS", label.text);
		}

		[Fact]
		public void ADevLogInTheSceneShowsWhatTheGameWritesToIt()
		{
			GameObject dev = new GameObject("dev");
			// The log stays inactive until its label is assigned.
			dev.SetActive(false);
			DevLog log = dev.AddComponent<DevLog>();
			log.LogLabel = Child<Text>(dev, "LogLabel");
			dev.SetActive(true);
			// A SocialControl is in the scene when the Facebook button is pressed; the log shows
			// the message the game writes.
			new GameObject("social").AddComponent<SocialControl>();
			new GameObject("settings").AddComponent<SettingControl>().FacebookBtn();
			Assert.Equal("FacebookPost Log In Start", log.LogLabel.text);
		}
	}
}
