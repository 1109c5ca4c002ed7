/*
 * Loads characterSelection and checks which slot is picked, how the play-or-buy button and the
 * prefs respond, and where taps and swipes lead. characterSelTween keeps the picked slot in the
 * static index and the character name in the static charSelected, which Play empties before each
 * test. The buy path reads Coins and TotalUnlockedChars from prefs.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : Play
{
	/// <summary>
	/// Reads PlayButton for a playable slot and BuyButton for a locked one.
	/// </summary>
	static string ButtonTexture => Get<Renderer>("playOrBuys").material.mainTexture.name;

	[Fact]
	public void Taps_and_swipes_pick_the_slot_drawn_large_with_its_price_and_title_and_the_arrows_move_the_row()
	{
		Host.Load("characterSelection");
		// index is zero-based, so Ch3 gives 2, and the picked slot is drawn at scale 2 with only
		// its own price and title showing. A swipe from x 900 to 500 picks the next slot and
		// returns Ch3 to scale 1, and two opposite swipes come back to 1. Nxt shifts CharGroup to
		// x -1 within 0.2 seconds, and Prev shifts it back to 0.
		TapOn("Ch3");
		Assert.Equal(2, characterSelTween.index);
		Assert.Equal(2f, Find("Ch3").transform.localScale.x);
		Assert.True(Find("price3").activeSelf && Find("title3").activeSelf);
		Assert.False(Find("price1").activeSelf || Find("title1").activeSelf);
		Assert.Equal("25000", Get<GUIText>("price3").text);
		Assert.Equal("BuyButton", ButtonTexture);
		Host.Swipe(900, 250, 500, 250);
		Assert.Equal(3, characterSelTween.index);
		Assert.False(Find("price3").activeSelf);
		Assert.Equal(1f, Find("Ch3").transform.localScale.x);
		Host.Swipe(500, 250, 900, 250);
		Host.Swipe(500, 250, 900, 250);
		Assert.Equal(1, characterSelTween.index);
		TapOn("Nxt");
		Engine.Run(0.2f);
		Assert.Equal(-1f, Find("CharGroup").transform.position.x, 3);
		TapOn("Prev");
		Engine.Run(0.2f);
		Assert.Equal(0f, Find("CharGroup").transform.position.x, 3);
	}

	[Theory]
	[InlineData("home", "Menu")]
	[InlineData("StoreButton", "StorePage")]
	public void Home_and_store_buttons_leave_the_selection(string button, string scene)
	{
		Host.Load("characterSelection");
		TapOn(button);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void Slot_zero_is_free_and_starts_Player1_at_once()
	{
		// Slot zero plays without spending, so the 50 coins stay.
		PlayerPrefs.SetInt(GameEnums.Coins, 50);
		Host.Load("characterSelection");
		Assert.Equal("PlayButton", ButtonTexture);
		TapOn("playOrBuys");
		Assert.Equal("Player1", characterSelTween.charSelected);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(50, Saved(GameEnums.Coins));
	}

	[Fact]
	public void A_locked_slot_with_enough_coins_spends_its_price_raises_the_count_and_starts_that_character()
	{
		// 26000 minus the 25000 price leaves 1000, and the unlock count ends at 2.
		PlayerPrefs.SetInt(GameEnums.Coins, 26000);
		Host.Load("characterSelection");
		TapOn("Ch3");
		TapOn("playOrBuys");
		Assert.Equal(1000, Saved(GameEnums.Coins));
		Assert.Equal(2, Saved(GameEnums.TotalUnlockedChars));
		Assert.Equal("Player3", characterSelTween.charSelected);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void Too_few_coins_for_a_locked_slot_does_nothing()
	{
		// 24999 is one short of the price, so nothing is spent, saved, selected or loaded.
		PlayerPrefs.SetInt(GameEnums.Coins, 24999);
		Host.Load("characterSelection");
		TapOn("Ch3");
		TapOn("playOrBuys");
		Assert.Equal("characterSelection", Application.loadedLevelName);
		Assert.Equal(24999, Saved(GameEnums.Coins));
		Assert.Equal(0, Saved(GameEnums.TotalUnlockedChars));
		Assert.Equal("", characterSelTween.charSelected);
	}

	[Fact]
	public void A_raised_unlock_count_unlocks_the_slots_below_without_spending()
	{
		// An unlock count of 3 makes Ch2, index 1, playable with no coins, and leaves the count at
		// 3.
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 3);
		Host.Load("characterSelection");
		TapOn("Ch2");
		Assert.Equal("PlayButton", ButtonTexture);
		TapOn("playOrBuys");
		Assert.Equal("Player2", characterSelTween.charSelected);
		Assert.Equal(0, Saved(GameEnums.Coins));
		Assert.Equal(3, Saved(GameEnums.TotalUnlockedChars));
	}
}
