// Stand-in for the game portal's statistics service: it keeps the latest value of each statistic
// that the game submits, where the portal would record it for the player.
using System.Collections.Generic;

public static class Kongregate
{
	public static Dictionary<string, int> statistics = new Dictionary<string, int>();

	public static void SubmitStatistic(string name, int value)
	{
		statistics[name] = value;
	}
}
