/*
 * Exercises the purchase screens by driving the host with typed commands and asserting on what the
 * game records. Each test restarts the world at the hangar and then opens the billing dialog or
 * the shop. The billing dialog opens by setting UIManager.BillingState and calling UpdateMenu; the
 * shop opens through that dialog's back button. The tests then click pack or Buy buttons and read
 * back the showPaySDK calls that AndroidActivity recorded, the diamond, gold and skill counters,
 * PlayerPrefs and label texts. Setting AndroidActivity.AnswerPaid beforehand makes the pay call
 * answer as paid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	/// <summary>Title, Start: the hangar.</summary>
	static void Hangar(bool android = true)
	{
		// Restarts the world through World.Start, so counters and recorded calls from an earlier
		// test do not leak into the asserts that follow.
		World.Start(android: android);
		World.Do("click Start", "wait 2");
	}

	/// <summary>The dialog as the hangar's shortfall opens it.</summary>
	static void OpenBilling(int state)
	{
		// Set before UpdateMenu so that the dialog it builds shows this state's offer; the Theory
		// below pairs each state with its own offer.
		UIManager.BillingState = state;
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
		World.Do("wait 0.5");
	}

	/// <summary>The shop over the hangar, through the dialog's "back".</summary>
	static void OpenShop()
	{
		// State 2 shows the same offer as state 0; its "back" button leads into the shop instead
		// of closing.
		OpenBilling(2);
		World.Do("click back", "wait 1");
	}

	static string Pays()
	{
		// Keeps only showPaySDK calls, in call order, joined by newlines; gives an empty string
		// when none were made.
		return string.Join("\n", AndroidActivity.Calls.Where(c => c.StartsWith("showPaySDK")));
	}

	[Fact]
	public void ShopPacksReachPaySdkAndUnpaidAnswerGrantsNothing()
	{
		Hangar();
		OpenShop();

		string said = World.Do("click 1", "click 2", "click 3", "click 4");

		// One pay call per click in click order, each carrying an amount and a product label, such
		// as 2000 with 20diamond for pack 1.
		Assert.Equal("showPaySDK(UIManager,paycode,,2000,20diamond)\nshowPaySDK(UIManager,paycode,,1000,10diamond)\n"
			+ "showPaySDK(UIManager,paycode,,10,0.1diamond)\nshowPaySDK(UIManager,paycode,,2900,29diamond)", Pays());
		// Without AnswerPaid, each click logs one unpaid answer, so four clicks give a count of 4
		// and grant nothing.
		Assert.Equal(4, said.Split('\n').Count(l => l == "log: paycode1|unpaid"));
		Assert.Equal(0, UIManager.diamond);
		Assert.Equal(0, UIManager.buyGiftFinished);
		Assert.Equal(0, PlayerPrefs.GetInt("diamonds", 0));
		Assert.True(World.Open("Shop(Clone)"));
	}

	[Fact]
	public void ShopReturnGoesBackToTheHangar()
	{
		Hangar();
		OpenShop();
		Assert.True(World.Open("Shop(Clone)"));
		Assert.False(World.Open("Billing_new2(Clone)"));

		World.Do("click Return", "wait 1");

		Assert.False(World.Open("Shop(Clone)"));
		Assert.Equal(UIManager.UISTATE.SelectPlane, UIManager.UIManagerScript.uiState);
		Assert.True(UIManager.pcPosition.gameObject.activeInHierarchy);
	}

	[Theory]
	[InlineData(0, "BG/offer", "1500,166diamond")]
	[InlineData(1, "state2/offer", "600,6jiesuo")]
	[InlineData(2, "BG/offer", "1500,166diamond")]
	[InlineData(3, "BG3/offer", "2900,366diamond")]
	public void BillingShowsTheOfferOfItsStateAndBuyPays(int state, string offer, string pay)
	{
		Hangar();
		OpenBilling(state);
		Transform dialog = UIManager.UIManagerScript.uiParent.Find("Billing_new2(Clone)");
		// Each label is named by its parent and its own name, so the offer is told apart by group.
		// By default GetComponentsInChildren returns only active labels.
		string[] shown = dialog.GetComponentsInChildren<UILabel>().Select(l => l.transform.parent.name + "/" + l.name).ToArray();
		Assert.Contains(offer, shown);
		// Exactly one offer label may be active, so offers for other states must be hidden.
		Assert.Equal(1, shown.Count(s => s.EndsWith("offer")));

		World.Do("click Buy");

		Assert.Equal("showPaySDK(UIManager,paycode,," + pay + ")", Pays());
		Assert.False(World.Open("Billing_new2(Clone)"));
		Assert.Equal(0, UIManager.diamond);
		Assert.Equal(0, UIManager.ActiveLevel2);
	}

	[Fact]
	public void BillingBack1ClosesAndBackOpensTheShop()
	{
		Hangar();
		OpenBilling(0);
		World.Do("click back1");
		Assert.False(World.Open("Billing_new2(Clone)"));
		Assert.False(World.Open("Shop(Clone)"));

		// BillingState is not reset here, so the dialog reopens in state 0.
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
		World.Do("click back");
		Assert.False(World.Open("Billing_new2(Clone)"));
		Assert.True(World.Open("Shop(Clone)"));
	}

	[Fact]
	public void WithoutAndroidPurchaseButtonsCallNoActivity()
	{
		Hangar(false);
		OpenShop();
		World.Do("click 1", "click 3", "click 4");
		// Restarts without Android, so the billing round also runs on a fresh hangar.
		Hangar(false);
		OpenBilling(3);
		World.Do("click Buy");

		Assert.Empty(AndroidActivity.Calls);
		Assert.Equal(0, UIManager.diamond);
		Assert.False(World.Open("Billing_new2(Clone)"));
	}

	[Theory]
	[InlineData("1", 266)]
	[InlineData("2", 120)]
	[InlineData("4", 399)]
	public void PaidShopPackGrantsSavesAndRefreshesTheHangar(string pack, int diamonds)
	{
		Hangar();
		OpenShop();
		AndroidActivity.AnswerPaid = true;

		// The six-second wait lets the paid answer reach the game, which grants the diamonds,
		// saves them and refreshes the hangar label.
		string said = World.Do("click " + pack, "wait 6");

		Assert.Equal(diamonds, UIManager.diamond);
		Assert.Equal(diamonds, PlayerPrefs.GetInt("diamonds"));
		Assert.DoesNotContain("Exception", said);
		Assert.DoesNotContain("no receiver", said);
		Assert.Equal("d" + diamonds, GameObject.Find("SelectPlane_new(Clone)/Diamond/Label").GetComponent<UILabel>().text);
		// The paid path also records a StaticBaiDu call whose last argument is 2.
		Assert.Contains(AndroidActivity.Calls, c => c.StartsWith("StaticBaiDu") && c.EndsWith(",2)"));
	}

	[Fact]
	public void ShopOverTheLevelsRefreshesTheirDiamondsAndReturnsThere()
	{
		Hangar();
		// Confirm moves from the hangar to the level list, so the shop opens over that screen and
		// Return goes back to it.
		World.Do("click Confirm", "wait 3");
		OpenShop();
		AndroidActivity.AnswerPaid = true;

		Assert.DoesNotContain("Exception", World.Do("click 2", "wait 6"));
		Assert.Equal(120, UIManager.diamond);
		Assert.Equal("d120", GameObject.Find("SelectLevels_new(Clone)/Diamonds/Label").GetComponent<UILabel>().text);
		World.Do("click Return", "wait 1");

		Assert.False(World.Open("Shop(Clone)"));
		Assert.True(World.Open("SelectLevels_new(Clone)"));
		Assert.Equal(UIManager.UISTATE.SelectLevels, UIManager.UIManagerScript.uiState);
	}

	[Fact]
	public void PaidGiftGrantsOnceThenTheShopOffersTheFourYuanPack()
	{
		Hangar();
		OpenShop();
		AndroidActivity.AnswerPaid = true;

		string said = World.Do("click 3");

		// The gift pack grants 20 diamonds once and marks buyGiftFinished. Slot 3 then becomes the
		// four-yuan pack: its second click pays 400 and adds 40, giving 60.
		Assert.Equal(20, UIManager.diamond);
		Assert.Equal(1, PlayerPrefs.GetInt("buyGiftFinished"));
		Assert.Contains("label Shop(Clone)/panel/3/price: \"[0dff22]4元 = 40钻石\"", said);
		World.Do("click 3");
		Assert.EndsWith("showPaySDK(UIManager,paycode,,400,4diamond)", Pays());
		Assert.Equal(60, UIManager.diamond);
	}

	[Fact]
	public void SimTypeThreeHidesThe29PackAndOffersTheOneYuanGift()
	{
		Hangar();
		// SimType 3 is sent before the shop opens, so the shop is built without panel 4 and slot 3
		// pays 100.
		EngineHost.UnitySendMessage("UIManager", "SimType", "3");
		OpenShop();

		Assert.Null(GameObject.Find("Shop(Clone)/panel/4"));
		Assert.NotNull(GameObject.Find("Shop(Clone)/panel/3"));
		World.Do("click 3");
		Assert.Equal("showPaySDK(UIManager,paycode,,100,1diamond)", Pays());
	}

	[Fact]
	public void PaidUnlockSetsTheFullVersionAndGold()
	{
		Hangar();
		OpenBilling(1);
		AndroidActivity.AnswerPaid = true;

		World.Do("click Buy", "wait 2");

		Assert.Equal(1, UIManager.ActiveLevel2);
		Assert.Equal(10000, UIManager.golds);
		Assert.Equal(1, PlayerPrefs.GetInt("setactive2"));
		Assert.Equal(10000, PlayerPrefs.GetInt("golds"));
	}

	[Theory]
	[InlineData(0, false, 166, 6)]
	[InlineData(3, false, 399, 9)]
	[InlineData(3, true, 266, 6)]
	public void PaidBillingOfferGrantsDiamondsAndSkills(int state, bool simType3, int diamonds, int skills)
	{
		Hangar();
		if (simType3)
		{
			EngineHost.UnitySendMessage("UIManager", "SimType", "3");
		}
		OpenBilling(state);
		// Counts are read before buying, so the asserts check the increase. For example, state 3
		// adds 9 to both counters and grants 399 diamonds, while with SimType 3 it adds 6 and
		// grants 266.
		int bombs = UIManager.skillNum[0], wingmen = UIManager.skillNum[3];
		AndroidActivity.AnswerPaid = true;

		string said = World.Do("click Buy", "wait 3");

		Assert.Equal(diamonds, UIManager.diamond);
		Assert.Equal(bombs + skills, UIManager.skillNum[0]);
		Assert.Equal(wingmen + skills, UIManager.skillNum[3]);
		Assert.Equal(diamonds, PlayerPrefs.GetInt("diamonds"));
		Assert.Equal(bombs + skills, PlayerPrefs.GetInt("skillNum0"));
		Assert.DoesNotContain("Exception", said);
	}
}
