/*
 * Event names for ListenerClass.sendEventTypeOf; each must equal a ListenerClass method name,
 * because SendMessage calls methods by name.
 */
using UnityEngine;

public class M3MEvents{
	
	public static string  COINS_UPDATED="coinsupdatedfun";
	public static string  MOVES_BUY_STATUS="movesbuystatusfun";
	public static string LIFE_BUY_STATUS="lifebuystatusfun";
	public static string TIME_BUY_STATUS="timebuystatusfun";
	public static string BOOSTER_BUY_STATUS="boosterbuystatusfun";
	public static string POWERUP_BUY_STATUS="powerupbuystatusfun";
	
	public static string GEMS_UPDATED = "gemsupdatedfun";
	
}
