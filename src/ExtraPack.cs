/*
 * Keeps the power-up counters in powerPacks in step with PlayerPrefs, shows each count on its text
 * label, and picks a random piece skin for the colour-changer button. Start sets the static mee,
 * refreshes the labels, then picks the colour.
 */
using UnityEngine;
using System;

public class ExtraPack : MonoBehaviour
{
	private static GameManager gm {
		get{ return JMFUtils.gm;}
	}

	public TextMesh[] specialPacks_txt;
	public GameObject[] specialPacks_btns; //0=locky  1= freeswitch  2= hrocket  3= magic ball  4= vrocket
	public static ExtraPack mee;
	public static bool Switchfreely = false;
	public GameObject colorchangerPwr;
	public GameObject colorTransformIcon;
	int randomcheck;
	public static int ColorPowerNumber = 0;
	/// <summary>
	/// Starting counts, index-aligned with StoreManager.powerUpsCount; updatePowerpackText replaces
	/// them with stored values.
	/// </summary>
	public static int[] powerPacks = new int[]{ 2, 2, 3, 2, 5,2,2,2 };
	public static string OrginalBeforeTransform;
	public static string TransformedInto;
	void Start ()
	{
		mee = this;
		updatePowerpackText ();
		colorbomb();
	}

	public void colorbomb ()
	{
	
		// Integer Range excludes its max, so with activeCandyNums 5 this gives 0 to 5, used to
		// index the first piece type's skins.
		ColorPowerNumber = UnityEngine.Random.Range (0, BalaLevelParserXML.currentLevelVo.activeCandyNums + 1);
		colorchangerPwr.gameObject.GetComponent<SpriteRenderer> ().sprite = gm.pieceTypes [0].skin [ColorPowerNumber].GetComponent<SpriteRenderer> ().sprite;
	}

	public void updatePowerpackText ()
	{
		for (int i=0; i<specialPacks_txt.Length; i++) {
	
			// A count at or below zero is written back as 0 before the stored value is read into
			// powerPacks.
			if (powerPacks [i] <= 0) {
				PlayerPrefs.SetInt (StoreManager.powerUpsCount [i], 0);
				
			}
			powerPacks [i] = PlayerPrefs.GetInt (StoreManager.powerUpsCount [i]);
			if (powerPacks [i] > 0) {
				specialPacks_txt [i].text = powerPacks [i] + string.Empty;
				// An owned count still shows "+" while the power-up is locked, except in challenge
				// mode.
				if (PlayerPrefs.GetInt (StoreManager.powerUpsLocked [i]) <= 0 && !LcontrollerNew.isChallengemode) {
					specialPacks_txt [i].text = "+";

				}
			} else {
				specialPacks_txt [i].text = "+";
			}
		}
	}

}
