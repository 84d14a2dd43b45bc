/*
 * Checks that game data setters write an encrypted save file that a later read loads again, and
 * that a stage value edited straight in the loaded data makes the read fail and ask to quit. Each
 * test starts from a reset engine, its own temporary data folder, a fixed random seed and a
 * cleared SaveData.data.
 */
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
			Engine.DataPath = Directory.CreateTempSubdirectory("save").FullName;
			saveFile = FileSystem.pathForDocumentsFile(FileSystem.saveDataFile + ".txt");
			UnityEngine.Random.InitState(1);
			SaveData.data = null;
		}

		[Fact]
		public void GameValuesGoToTheEncryptedFileAndComeBackOnTheNextLoad()
		{
			Assert.Equal(1, (int)GameData.CurrentStage);
			Assert.False(File.Exists(saveFile));

			// No save call is made here: the file read next already holds these values.
			GameData.CurrentStage = 37;
			GameData.currentDealLv = 12;
			FairyAttackData.FairyAttackLv = 4;
			string text = File.ReadAllText(saveFile);
			Assert.DoesNotContain("currentDealLv", text);
			Assert.Equal("12", JSON.Parse(text.Decrypt(AES.aesKey))["gameData"]["currentDealLv"].Value);

			// Clearing the cached data makes the next getter load the file again.
			SaveData.data = null;
			Assert.Equal(37, (int)GameData.CurrentStage);
			Assert.Equal(12, GameData.currentDealLv);
			Assert.Equal(4, FairyAttackData.FairyAttackLv);
			Assert.False(Engine.QuitRequested);
		}

		[Fact]
		public void AStageChangedBehindSecureDataQuits()
		{
			GameData.CurrentStage = 5;
			Assert.Equal(5, (int)GameData.CurrentStage);
			Assert.False(Engine.QuitRequested);

			// This edit skips the setter, so the stage no longer agrees with its secure copy.
			SaveData.data["gameData"]["currentStage"] = "50";
			Assert.Equal(0, (int)GameData.CurrentStage);
			Assert.True(Engine.QuitRequested);
		}
	}
}
