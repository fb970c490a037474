using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Reads the levels file (Resources/levels.xml). Map levels are numbered from 1, daily-challenge
/// levels from 1000 (999 + n). A level missing from the file takes the nearest one below it.
/// Also holds the shared tap guard CanClick.
/// </summary>
public class BalaLevelParserXML : MonoBehaviour {

	public static BalaLevelParserXML mee;
	public static int currentLevel = 1;
	public static LevelVo currentLevelVo = new LevelVo();
	public static bool isanimalRescueGame;
	public static bool CanClick = true;
	public static bool GameIsReadyToplay = true;
	public static bool Dummies_ShowHelp;
	static Dictionary<int, XElement> levels;

	void Awake () {
		mee = this;
		CanClick = true;
	}

	/// <summary>Blocks further taps for a moment so one tap is not handled twice.</summary>
	public IEnumerator RestrictButtonClick () {
		CanClick = false;
		yield return new WaitForSeconds(0.3f);
		CanClick = true;
	}

	/// <summary>Reads the current level anew (undoing booster changes) and makes it currentLevelVo.</summary>
	public static LevelVo getMyBoardColumnsData (int board) {
		if (levels == null)
			levels = XDocument.Parse(Resources.Load<TextAsset>("levels").text).Root.Elements("level")
				.ToDictionary(e => (int)e.Attribute("number"));
		int key = levels.Keys.Where(k => k <= currentLevel && (k > 999) == (currentLevel > 999)).DefaultIfEmpty(levels.Keys.Min()).Max();
		XElement l = levels[key];
		LevelVo vo = new LevelVo();
		vo.activeCandyNums = Int(l, "candies", vo.activeCandyNums);
		vo.moves = Int(l, "moves", vo.moves);
		vo.score = Int(l, "score", vo.score);
		vo.timebase = Int(l, "time", 0);
		vo.collectTargets = ((string)l.Attribute("targets") ?? "").Split(',').Where(s => s.Length > 0).Select(int.Parse).ToList();
		vo.treasuresCount = Int(l, "treasures", 0);
		vo.CharCount = Int(l, "chars", 0);
		vo.CharBombCount = Int(l, "charbombs", 0);
		vo.mergeCount = Int(l, "merge", 0);
		vo.showhelp = Int(l, "showhelp", 0);
		isanimalRescueGame = Int(l, "rescue", 0) == 1;
		currentLevelVo = vo;
		return vo;
	}

	static int Int (XElement l, string name, int fallback) {
		XAttribute a = l.Attribute(name);
		return a == null ? fallback : (int)a;
	}
}
