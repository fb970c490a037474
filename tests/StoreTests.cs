using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	static TextMesh CoinsLabel()
	{
		TextMesh label = null;
		Runtime.Build(() =>
		{
			label = Wire.Text("messageTxt");
			Wire.Obj("listener").AddComponent<ListenerClass>();
		});
		return label;
	}

	[Fact]
	public void PurchaseTakesCoinsAndUpdatesTheLabelButRefusesWhenTooFew()
	{
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 120);
		TextMesh label = CoinsLabel();

		Assert.True(StoreManager.CHECK_COINS_AND_DEDUCT(100));
		Assert.Equal(20, StoreManager.SHOWCOINS());
		Assert.Equal("20", label.text);

		Assert.False(StoreManager.CHECK_COINS_AND_DEDUCT(50));
		Assert.Equal(20, StoreManager.SHOWCOINS());
	}
}
