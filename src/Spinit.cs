/*
 * Runs a six-segment prize wheel that a tap sets spinning, charging the stored spin price when
 * there is one. OnEnable resets the wheel through initall, and OnMouseDown charges through
 * StoreManager and starts the spin. Update then drives a small state machine in rott: it speeds
 * the wheel up, slows it down, and when it stops it maps the final z angle to a prize. The prize
 * is paid through StoreManager, and the next spin's price is doubled and saved under
 * StoreManager.SpinBetAmount. Spin count and price live in PlayerPrefs, so they carry over between
 * sessions.
 */
using UnityEngine;
using Parse;
using Parse.Internal;
using UnityEngine.UI;

public class Spinit : MonoBehaviour
{
    private float speed;       //speed of the spin wheel

    public GameObject spinpopup;
    /// <summary>
    /// Final z rotation in whole degrees, rounded when the wheel stops and used to pick the
    /// segment.
    /// </summary>
    private int spinAngle;

	private int totalmoney;

    /// <summary>
    /// Spin state: 0 while accelerating, 1 while decelerating, 2 while idle and ready for a tap.
    /// </summary>
    private int rott;

    /// <summary>
    /// Spins taken, capped at 10 and mirrored to the "SpinCount" key; while that key is zero or
    /// missing the label reads "Free".
    /// </summary>
    public static int spincount;
    /// <summary>
    /// Price of the next spin; it is 0 for a free spin.
    /// </summary>
    public static int betAmount;
    public static int betIncrement;

    public TextMesh spinbetmoneygui;
    public TextMesh luckynumgui;

	public static Spinit mee;

    /// <summary>
    /// Cleared when a spin starts and set again half a second after a prize is chosen, through
    /// changebet.
    /// </summary>
    public static bool raisemoney;

    // Use this for initialization
    void Start()
    {

    }
    private int anglemin;
    private int anglemax;
    private int partnum;
    private int angll;

    /// <summary>
    /// maxparts splits 360 degrees into 60-degree segments; pointsArray has 9 entries so that index
    /// partnum+3 stays in range for segments 0 to 5.
    /// </summary>
    int maxparts = 6;
    int[] pointsArray = new int[9] { 1, 2, 3, 4, 5, 6, 1, 2, 3 };

    /// <summary>
    /// Resets the wheel to upright and idle, and re-reads the coin balance into the local cache
    /// that OnMouseDown checks.
    /// </summary>
    void initall()
    {
        raisemoney = true;
        totalmoney = PlayerPrefs.GetInt(StoreManager.KEY_COINS);
        betAmount = 0;
        spinAngle = 0;
        betIncrement = 100;
        print(PlayerPrefs.GetInt("SpinCount", spincount) + "==spinnum");
        speed = 0.002f + Random.Range(2f, 6f);

        spinpopup.transform.rotation = Quaternion.identity;
        // A stored spin count of zero or less means a free spin, so betAmount stays 0; otherwise
        // the price is the saved SpinBetAmount.
        if (PlayerPrefs.GetInt("SpinCount", spincount) <= 0)
        {
            spinbetmoneygui.text = "Free";
        }
        else
        {
            spincount = PlayerPrefs.GetInt("SpinCount", spincount);
            betAmount = PlayerPrefs.GetInt(StoreManager.SpinBetAmount);
            spinbetmoneygui.text = betAmount + "coins to spin";
        }
		luckynumgui.text = "??";
		// Idle state, so the next tap is accepted.
		rott = 2;
		Farm_shop.PageNameis="spin_page";
    }

    void OnEnable(){
		print ("check");
		initall ();
	}
    void checkhours()
    {
        PlayerPrefs.SetInt("SpinCount", 0);
    }
    void OnMouseDown()
    {
		

		// Fires on any tap while spincount is zero, even when no spin starts.
		if(spincount==0)
		{
			transform.parent.gameObject.SendMessage("NewAcheivement");
		}

        if (rott == 2)
        {
            // Compares with the balance cached in initall, which can differ from the stored
            // balance.
            if (totalmoney >= betAmount)
            {
                // RemoveCoins does not check the balance, so the stored value can go negative; it
                // is restored through AddCoins, which closes the store before OpenStore reopens it
                // on the coin page.
                StoreManager.RemoveCoins(betAmount);
                print("coins :" + PlayerPrefs.GetInt(StoreManager.KEY_COINS));
                if (PlayerPrefs.GetInt(StoreManager.KEY_COINS) < 0)
                {
                    StoreManager.AddCoins(betAmount);
                    Farm_shop.PageNameis="BuyCoins";
					Farm_shop.mee.OpenStore();
					print("Take to Store");
                    return;
                }

                totalmoney -= betAmount;

                raisemoney = false;

                spincount++;

                // Caps the count at 10, so the "SpinCount" key never goes above 10.
                if (spincount >= 10) { spincount = 10; }

                PlayerPrefs.SetInt("SpinCount", spincount);
                // Starting speed is between about 1 and 3 degrees per frame.
                speed = 0.002f + Random.Range(1f, 3f);
                rott = 0;
            }
            else
            {
                print("no moneyy  go to store pageee");

            }
        }
        luckynumgui.text = "??";
    }

    int getangle(int rr)
    {

        // Lower bound of segment rr; for rr = 3 it is 60 * 3 = 180, and getangle2 gives the upper
        // bound 240.
        angll = (360 / maxparts) * rr;
        return angll;
    }

    int getangle2(int tt)
    {
        angll = (360 / maxparts) * (tt + 1);
        return angll;
    }

    void changebet()
    {
        raisemoney = true;
    }
    void Update()
    {
        // Keeps the label and spincount in step with PlayerPrefs every frame.
        if (PlayerPrefs.GetInt("SpinCount", spincount) <= 0)
        {
            spinbetmoneygui.text = "Free";
        }
        else
        {
            spincount = PlayerPrefs.GetInt("SpinCount", spincount);
            if (betAmount <= 0 && spincount == 0)
            {
                betAmount = 0;
                spinbetmoneygui.text = "Free";
            }
        }

        // Adds 0.03 each frame until the speed reaches 2; from 1.5 that takes about 17 frames.
        // Both blocks below can run in the same frame.
        if (rott == 0)
        {
            spinpopup.transform.Rotate(0, 0, speed);
            speed += 0.03f;
            if (speed >= 2) { rott = 1; }
        }
        if (rott == 1)
        {
            spinpopup.transform.Rotate(0, 0, speed);
            // Removes 0.002 per frame, so a speed of 2 takes about 1000 frames to reach 0.
            speed -= 0.002f;
        }
        // The rott != 2 check makes the result logic run once per spin.
        if (speed <= 0 && rott != 2)
        {
            speed = 0;

            rott = 2;

            // Unity reports eulerAngles.z in [0, 360); a value such as 359.6 rounds to 360 and
            // still lands in segment 5.
            spinAngle = Mathf.RoundToInt(Mathf.Round(spinpopup.transform.eulerAngles.z));

            // Each segment is the half-open range (60k, 60(k+1)]. An angle of exactly 0 matches no
            // range, so the loop ends without a prize.
            for (partnum = 0; partnum <= maxparts; partnum++)
            {
                anglemin = getangle(partnum);
                anglemax = getangle2(partnum);
                if (spinAngle >anglemin && spinAngle <= anglemax)
                {

                    // Doubles the saved price for the next spin; a stored 0 becomes 1000, then
                    // 2000, 4000 and so on.
                    betAmount = PlayerPrefs.GetInt(StoreManager.SpinBetAmount) * 2;
                    if (betAmount <= 0) { betAmount = 1000; }
                    PlayerPrefs.SetInt(StoreManager.SpinBetAmount, betAmount);
                    spinbetmoneygui.text = PlayerPrefs.GetInt(StoreManager.SpinBetAmount) + " coins to spin";
                    // Changes only the local cache, not the stored balance.
                    totalmoney += betAmount*pointsArray[partnum];
                    // Offsets by 3: segments 0 to 5 give prizes 4, 5, 6, 1, 2, 3. For example, 200
                    // degrees falls in segment 3, giving pointsArray[6] = 1 and 500 coins.
                    luckynumgui.text = pointsArray[partnum+3].ToString();

					Farm_shop.mee.ConformationPopUp_powerups.SetActive (true);
					BoosterPanel.obj.AddBoostersUnlockPopup ();
					iTween.PunchScale (Farm_shop.mee.ConformationPopUp_powerups.gameObject, new Vector3 (.3f, .4f, 1f), 0.6f);

					// Pays each prize through StoreManager; the coin cases go through AddCoins,
					// which also shows a toast, closes the store and logs analytics.
					switch (luckynumgui.text)
					{
						
					case "1":
						Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh> ().text = "CHEERS!! YOU WON 500 COINS";
				              GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite=Farm_shop.mee.powerupSprites[9];
						StoreManager.AddCoins (500);
						break;
					case "2":
						Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh> ().text = "CHEERS!! YOU WON DIGGER POWERUP";
						GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite=Farm_shop.mee.powerupSprites[0];
						PlayerPrefs.SetInt (StoreManager.powerUpsCount [0], PlayerPrefs.GetInt (StoreManager.powerUpsCount [0])+ 1);
						

						break;
					case "3":
						Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh> ().text = "CHEERS!! YOU WON 1000 COINS";
						GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite=Farm_shop.mee.powerupSprites[9];
						StoreManager.AddCoins (1000);
						break;
					case "4":
						Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh> ().text = "CHEERS!! YOU WON A DIAMOND";
						GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite=Farm_shop.mee.powerupSprites[11];
						StoreManager.AddGems(1);
						break;
					case "5":
						Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh> ().text = "CHEERS!! YOU WON 3x LIVES";
						GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite=Farm_shop.mee.powerupSprites[10];
						StoreManager.AddLifes(3);
						break;
					case "6":
						Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh> ().text = "OOPS!! BETTER LUCK NEXT TIME";
						GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite=
							Farm_shop.mee.powerupSprites[9];
						break;

						
					}

                    // Delays the changebet call by 0.5 seconds.
                    Invoke("changebet", 0.5f);

                    break;
                }

            }

        }
    }
}
