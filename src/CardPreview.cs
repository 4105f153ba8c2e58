using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The big card picture in the menu's info box: shows what playing the card costs.
/// </summary>
public class CardPreview : MonoBehaviour
{
	// The card this preview shows (its prices).
	public Card_Script card;
	public Text priceText;

	// Shows the card's play price at the given card level (0 = base level), e.g. "30 coins + 1 blue".
	public void ShowPrice (int level)
	{
		// Same order as Card_Script.DifferentPriceByLevels: gems, coins, red, green, blue, yellow.
		int[] prices = card.DifferentPriceByLevels(level);
		string[] names = { I18n.Fields["price_gems"], I18n.Fields["price_coins"], I18n.Fields["price_red"],
			I18n.Fields["price_green"], I18n.Fields["price_blue"], I18n.Fields["price_yellow"] };
		List<string> parts = new List<string>();
		for (int i = 0; i < prices.Length; i++)
		{
			if (prices[i] > 0)
				parts.Add(prices[i] + " " + names[i]);
		}
		priceText.text = parts.Count > 0 ? string.Join(" + ", parts.ToArray()) : I18n.Fields["price_free"];
	}
}
