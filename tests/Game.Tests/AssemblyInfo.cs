// The game keeps static state (events, current instances, the save tree): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	static class Setup
	{
		// No test reaches the server address written in the game's code: requests go to this machine.
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void PointTheGameAtThisMachine()
		{
			if (System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") == null)
				System.Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:9/");
		}
	}
}
