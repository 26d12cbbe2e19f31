using System;
using System.IO;
using Xunit;

// The game is one process-wide scene: tests run one at a time, each from a fresh start in its own save folder.
[CollectionDefinition("game", DisableParallelization = true)]
public class GameCollection { }

public abstract class GameTest : IDisposable
{
	/// <summary>
	/// A new folder for each test instance, so no test starts from another's saves.
	/// </summary>
	protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "armoredcar-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		// Set before any Game.Start in the test, so the game's saves go to this folder.
		Environment.SetEnvironmentVariable("ARMOREDCAR_SAVE_DIR", saveDir);
	}

	// starts the game again on the same saves, as a player starting it again
	protected void Restart() { Game.Start(); }

	protected string Run(params string[] commands)
	{
		string last = "";
		foreach (string c in commands) last = Game.Run(c);
		return last;
	}

	public void Dispose()
	{
		// A test that saved nothing leaves no folder; DirectoryNotFoundException is an IOException
		// and is ignored.
		try { Directory.Delete(saveDir, true); } catch (IOException) { }
	}
}
