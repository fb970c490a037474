/*
 * Tracks a period of maintime hours whose end clears the saved SpinCount, keeping its start in the
 * same PlayerPrefs keys as DailyChallenge_timer. On the very first run, Start begins a new period
 * and sets StoreManager.OneDaytime so this happens only once. Start then rebuilds the stored
 * start, works out nexttime and deactivates its GameObject. While test is "false", Update writes
 * the remaining time to TimerFall and calls timecompleted when the period is over.
 */
using System;
using System.Collections;
using UnityEngine;

public class Dailynew : MonoBehaviour
{
	private void Start()
	{
		if (!PlayerPrefs.HasKey(StoreManager.OneDaytime))
		{
			// NewAcheivement runs up to its first yield at once, so on a first run the keys read
			// below already hold the new start.
			this.callNewAchievement();
			PlayerPrefs.SetInt(StoreManager.OneDaytime, 1);
		}
		this.hour = PlayerPrefs.GetInt("Hour", this.hour);
		this.min = PlayerPrefs.GetInt("Minute", this.min);
		this.sec = PlayerPrefs.GetInt("Second", this.sec);
		this.msec = PlayerPrefs.GetInt("newsec", this.msec);
		this.day = PlayerPrefs.GetInt("Date", this.day);
		this.month = PlayerPrefs.GetInt("Month", this.month);
		this.year = PlayerPrefs.GetInt("Year", this.year);
		this.test = PlayerPrefs.GetString("test", this.test);
		this.currenttime = new DateTime(this.year, this.month, this.day, this.hour, this.min, this.sec, this.msec);
		this.nexttime = this.currenttime.AddHours(this.maintime);
		// After this line Update no longer runs until something activates the object again.
		base.gameObject.SetActive(false);
	}

	public void callNewAchievement()
	{
		base.StartCoroutine("NewAcheivement");
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			this.callNewAchievement();
			PlayerPrefs.SetInt("SpinCount", 0);
		}
		if (this.test == "false")
		{
			this.tt = DateTime.Now.Subtract(this.nexttime);
			Dailynew.TimerFall = string.Format("{0:00}:{1:00}:{2:00}", -this.tt.Hours, -this.tt.Minutes, -this.tt.Seconds);
			// tt is negative before nexttime, so this is true only after it has passed, for
			// example 1 s later.
			if (this.tt.Seconds > 0)
			{
				this.timecompleted();
			}
		}
	}

	private IEnumerator NewAcheivement()
	{
		Debug.Log("new time");
		// Sets the StoreManager.Daily_challenege flag each time a new period starts.
		PlayerPrefs.SetInt(StoreManager.Daily_challenege, 1);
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
		yield return new WaitForSeconds(0.1f);
		yield break;
	}

	private void timecompleted()
	{
		PlayerPrefs.SetInt("SpinCount", 0);
		// With test set to "true", Update stops counting until NewAcheivement starts a new period.
		this.test = "true";
		print("new day starting ?");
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

	public static Dailynew mee;

	public static string TimerFall = "0:0:0";

	public string test = "true";
}
