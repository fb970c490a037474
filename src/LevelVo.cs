using System.Collections.Generic;

/// <summary>
/// One level's data as the levels file gives it.
/// </summary>
public class LevelVo {

	public int activeCandyNums = 5;
	public List<int> collectTargets = new List<int>();
	public int collect_HTargets, collect_VTargets, collect_LT_Targets, collect_S5_Targets;
	public int moves = 20;
	public int score = 1000;
	public int timebase;
	public int treasuresCount, rockCount, lockCount, FrozenCount, CharCount, CharBombCount, ShaddedpanelCount, mergeCount;
	public int showhelp;
}
