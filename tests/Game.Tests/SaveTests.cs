using System.IO;
using Xunit;
using UnityEngine;
using SimpleJSON;

namespace Game.Tests
{
	public class SaveTests
	{
		readonly string saveFile;

		public SaveTests()
		{
			Engine.Reset();
			string dir = Directory.CreateTempSubdirectory("save").FullName;
			// Android saves go beside persistentDataPath, in its parent folder.
			Engine.DataPath = Path.Combine(dir, "data");
			saveFile = Path.Combine(dir, FileSystem.saveDataFile + ".txt");
			UnityEngine.Random.InitState(1);
			SaveData.data = null;
		}

		[Fact]
		public void GameValuesGoToTheEncryptedFileAndComeBackOnTheNextLoad()
		{
			Assert.Equal(1, (int)GameData.CurrentStage);
			Assert.False(File.Exists(saveFile));

			GameData.CurrentStage = 37;
			GameData.HeroAttackLV = 12;
			FairyAttackData.FairyAttackLv = 4;
			string text = File.ReadAllText(saveFile);
			Assert.DoesNotContain("heroAttackLv", text);
			Assert.Equal("12", JSON.Parse(text.Decrypt(AES.aesKey))["gameData"]["heroAttackLv"].Value);

			SaveData.data = null;
			Assert.Equal(37, (int)GameData.CurrentStage);
			Assert.Equal(12, GameData.HeroAttackLV);
			Assert.Equal(4, FairyAttackData.FairyAttackLv);
			Assert.False(Engine.QuitRequested);
		}

		[Fact]
		public void AStageChangedBehindSecureDataQuits()
		{
			GameData.CurrentStage = 5;
			Assert.Equal(5, (int)GameData.CurrentStage);
			Assert.False(Engine.QuitRequested);

			SaveData.data["gameData"]["currentStage"] = "50";
			Assert.Equal(0, (int)GameData.CurrentStage);
			Assert.True(Engine.QuitRequested);
		}
	}
}
