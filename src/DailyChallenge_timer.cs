/*
 * Runs a repeating daily-challenge countdown of maintime hours and saves its start moment in
 * PlayerPrefs so it carries over between runs. Start restores the saved start and works out
 * nexttime from it. While test is "false", Update shows the remaining time in timer_fall_text and
 * the static SHOW_COUNTDOWN_TIME_dc. When the time runs out, Update asks Farm_shop.mee for a new
 * challenge and runs ResetTimer, which saves the current moment as the new start. Dailynew reads
 * and writes the same PlayerPrefs keys.
 */
using System;
using System.Collections;
using UnityEngine;

public class DailyChallenge_timer : MonoBehaviour
{
	private void callDailyChallenge()
	{
		Farm_shop.mee.VisualizeThings_dailyChallenges();
	}

	private IEnumerator Start()
	{
		DailyChallenge_timer.mee = this;
		// Invoke finds callDailyChallenge by its name as a string, so renaming that method stops
		// the call with no compile error.
		base.Invoke("callDailyChallenge", 2f);
		this.hour = PlayerPrefs.GetInt("Hour", this.hour);
		this.min = PlayerPrefs.GetInt("Minute", this.min);
		this.sec = PlayerPrefs.GetInt("Second", this.sec);
		this.msec = PlayerPrefs.GetInt("newsec", this.msec);
		this.day = PlayerPrefs.GetInt("Date", this.day);
		this.month = PlayerPrefs.GetInt("Month", this.month);
		this.year = PlayerPrefs.GetInt("Year", this.year);
		this.test = PlayerPrefs.GetString("test", this.test);
		// Rebuilds the start only when a start was stored (its minute may be 0); otherwise
		// currenttime keeps its existing value.
		if (PlayerPrefs.HasKey("Minute"))
		{
			this.currenttime = new DateTime(this.year, this.month, this.day, this.hour, this.min, this.sec, this.msec);
		}
		// The deadline is the start plus maintime hours; when no start is stored, it is measured
		// from the field's existing currenttime.
		this.nexttime = this.currenttime.AddHours(this.maintime);
		yield return new WaitForSeconds(2f);
		yield break;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			// Pressing A restarts the countdown from now; the coroutine is also started by name,
			// so it must keep the name ResetTimer.
			base.StartCoroutine("ResetTimer");
		}
		if (this.test == "false")
		{
			// tt is negative while the deadline is still ahead, so each part is negated for
			// display: 2 h 5 m 9 s left gives parts -2, -5, -9, shown as 02:05:09. Hours leaves
			// out whole days.
			this.tt = DateTime.Now.Subtract(this.nexttime);
			DailyChallenge_timer.SHOW_COUNTDOWN_TIME_dc = string.Format("{0:00}:{1:00}:{2:00}", -this.tt.Hours, -this.tt.Minutes, -this.tt.Seconds);
			this.timer_fall_text.text = DailyChallenge_timer.SHOW_COUNTDOWN_TIME_dc;
			// This is true once now is past the deadline and the seconds part of the overrun is
			// positive, such as 1 s after it. ResetTimer runs up to its first yield at once, so
			// the new deadline and test "false" are set in this same frame.
			if (this.tt.Seconds > 0)
			{
				print("oops  daily challenge timer is over start new timer ");
				this.timer_fall_text.text = "00:00:00";
				this.test = "true";
				Farm_shop.mee.AssignNewChallenge();
				base.StartCoroutine("ResetTimer");
			}
		}
	}

	private IEnumerator ResetTimer()
	{
		// Each part of the new start is saved under its own key, and Start later rebuilds the
		// DateTime from these keys.
		this.currenttime = DateTime.Now;
		this.nexttime = this.currenttime.AddHours(this.maintime);
		this.hour = this.currenttime.Hour;
		this.min = this.currenttime.Minute;
		this.sec = this.currenttime.Second;
		this.msec = this.currenttime.Millisecond;
		this.day = this.currenttime.Day;
		this.month = this.currenttime.Month;
		this.year = this.currenttime.Year;
		PlayerPrefs.SetInt("Hour", this.hour);
		PlayerPrefs.SetInt("Minute", this.min);
		PlayerPrefs.SetInt("Second", this.sec);
		PlayerPrefs.SetInt("newsec", this.msec);
		PlayerPrefs.SetInt("Date", this.day);
		PlayerPrefs.SetInt("Month", this.month);
		PlayerPrefs.SetInt("Year", this.year);
		this.test = "false";
		PlayerPrefs.SetString("test", this.test);
		print("test false 1");
		yield return new WaitForSeconds(0.1f);
		yield break;
	}

	public float maintime;

	public DateTime currenttime;

	public DateTime nexttime;

	public TimeSpan tt;

	public int hour;

	public int min;

	public int sec;

	public int msec;

	public int day;

	public int month;

	public int year;

	public static int DailChallengeNumber = 1;

	public static string[] objectives_String = new string[]
	{
		"Gift 10 lives to friends",
		"Collect 500 carrots",
		"Unlock 30 new levels",
		"Use 5 Digger powerups",
		"Collect 500 water drops"
	};

	public static string[] reward_String = new string[]
	{
		"to get 5 GEMS",
		"to refill ENERGY",
		"to get 1000 COINS",
		"to get 5 GEMS",
		"to get refill ENERGY"
	};

	public static DailyChallenge_timer mee;

	public TextMesh timer_fall_text;

	public GameObject RewardObject;

	public string test = "true";

	public static string SHOW_COUNTDOWN_TIME_dc;
}
