using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using UnityEngine;
using SimpleJSON;
using Sort = ItemData.ItemSort;

namespace Game.Tests
{
	public class ItemTests
	{
		public ItemTests()
		{
			Engine.Reset();
			Engine.DataPath = Path.Combine(Directory.CreateTempSubdirectory("items").FullName, "data");
			UnityEngine.Random.InitState(1);
			SaveData.data = new JSONClass();
		}

		[Fact]
		public void GoldAndStonesFloorAtZero()
		{
			int reduced = 0;
			ItemData.ReduceStoneEvent handler = null;
			ItemData.ItemDataEvent count = () => reduced++;
			ItemData.reduceStoneEvent += count;
			ItemData.AddGold(100);
			ItemData.ReduceGold(250);
			ItemData.AddFairyStone(30);
			ItemData.ReduceFairyStone(50);
			ItemData.AddTimeStone(5);
			ItemData.ReduceTimeStone(9);
			ItemData.reduceStoneEvent -= count;
			Assert.Equal(0, ItemData.CurrentGold);
			Assert.Equal(0, ItemData.CurrentFairyStone);
			Assert.Equal(0, ItemData.TimeStoneAmount);
			Assert.Equal(2, reduced);
		}
	}
}
