/*
 * Shows coin-pack prices and plays a staggered entrance animation over the coin strips. On Awake,
 * each price label takes a string stored in PlayerPrefs under the SKU at the same index in
 * InAppPurchaseManager.allSkus, and falls back to "Buy". BuyCoinstrips first snaps strips into
 * their start pose, then iTween rotates or scales them back in one after another.
 */
using UnityEngine;
using System.Text;

public class BuyCoins : MonoBehaviour
{
	
	public GameObject[] BuyCoin_strips;
	public TextMesh[] PriceTexts;
	// Use this for initialization
	
	void Awake(){
		
		// allSkus needs at least as many entries as PriceTexts, because both are read with the
		// same index.
		for(int i = 0;i < PriceTexts.Length;i++)
		PriceTexts[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i],"Buy");
		
	}
	
	
	
	
	public void BuyCoinstrips(){
		for(int i =0; i<BuyCoin_strips.Length; i++)
		{
			// Strips 0–5 start tipped to -90 on x and strips above 5 start with zero x/y scale, so
			// the tweens below always start from the same pose.
			if(i > 5)
			BuyCoin_strips[i].transform.localScale = new Vector3(0, 0, 0.68f);
			else
			BuyCoin_strips[i].transform.eulerAngles = new Vector3(-90, 0,0);
			
		}
		
		// Each strip starts 0.2 s after the one before, from 0 to 1 s, so the strips flip up in
		// sequence.
		iTween.RotateTo(BuyCoin_strips[0].gameObject,iTween.Hash("x",0, "time",.5,"delay",0,"easetype", "Spring"  ));
		iTween.RotateTo(BuyCoin_strips[1].gameObject,iTween.Hash("x",0, "time",.5,"delay",.2,"easetype", "Spring"  ));
		iTween.RotateTo(BuyCoin_strips[2].gameObject,iTween.Hash("x",0, "time",.5,"delay",.4,"easetype", "Spring"  ));
		iTween.RotateTo(BuyCoin_strips[3].gameObject,iTween.Hash("x",0, "time",.5,"delay",.6,"easetype", "Spring"  ));
		iTween.RotateTo(BuyCoin_strips[4].gameObject,iTween.Hash("x",0, "time",.5,"delay",.8,"easetype", "Spring"  ));
		iTween.RotateTo(BuyCoin_strips[5].gameObject,iTween.Hash("x",0, "time",.5,"delay",1,"easetype", "Spring"  ));
		
		
		
		// The scale tweens run 0.3 s each, with delays from 0.3 s in 0.2 s steps. The hard-coded
		// indices go up to 12, so BuyCoin_strips needs at least 13 entries.
		iTween.ScaleTo(BuyCoin_strips[6].gameObject,iTween.Hash("x",0.5144995, "y",0.5533663, "time",.3,"delay",.3,"easetype", "Spring"));
		iTween.ScaleTo(BuyCoin_strips[7].gameObject,iTween.Hash("x",0.5144995, "y",0.5533663, "time",.3,"delay",.5,"easetype", "Spring"));
		iTween.ScaleTo(BuyCoin_strips[8].gameObject,iTween.Hash("x",0.5144995, "y",0.5533663, "time",.3,"delay",.7,"easetype", "Spring"));
		iTween.ScaleTo(BuyCoin_strips[9].gameObject,iTween.Hash("x",0.5144995, "y",0.5533663, "time",.3,"delay",.9,"easetype", "Spring"));
		iTween.ScaleTo(BuyCoin_strips[10].gameObject,iTween.Hash("x",0.5144995, "y",0.5533663, "time",.3,"delay",1.1,"easetype", "Spring"));
		iTween.ScaleTo(BuyCoin_strips[11].gameObject,iTween.Hash("x",0.5144995, "y",0.5533663, "time",.3,"delay",1.3,"easetype", "Spring"));
		// The last strip is scaled to its own larger uniform size rather than the shared strip
		// size.
		iTween.ScaleTo(BuyCoin_strips[12].gameObject,iTween.Hash("x",3.044092, "y",3.044092, "time",.3,"delay",1.5,"easetype", "Spring"));
		
		
		
	}
}
