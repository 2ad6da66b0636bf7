using System;

/// <summary>
/// The scripts subscribe to these; whatever plays the player raises them.
/// </summary>
public static class GameEvents
{
	public static Action GameStarted, GameOver, LevelComplete, FTUEComplete, SmashStarted, SmashEnded;
	public static Action<bool> Restart;
	public static Action<Ring, bool> RingSmashed;
}
