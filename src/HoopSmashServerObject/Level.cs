/*
 * Empty level types; server objects are told apart by type.
 */
namespace HoopSmashServerObject
{
	public class Level
	{
	}

	public class LevelChunk
	{
	}
}
