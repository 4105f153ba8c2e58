using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Menu's card collection (object "Card Collection Manager"): tapping a card opens its card menu
/// with its name, level, the gems for the next level and the level-up button, and its info preview.
/// </summary>
public class CardCollectionManager : MonoBehaviour
{
	public GameObject cardMenu;
	public Text cardNameText;
	public Text cardLevelText;
	public Text levelUpPriceText;
	public Button levelUpButton;
	// "Infobox Menu": the Infobox whose preview of the card the menu shows.
	public GameObject infoboxMenu;

	int selectedCard;

	public void ShowCardMenu (int cardID)
	{
		SoundsFX.Instance.Play("unfold");
		selectedCard = cardID;
		cardMenu.SetActive(true);

		int level = OwnedLevel(cardID);
		Card_Script card = FindCard(cardID);
		cardNameText.text = CardName(cardID, Mathf.Max(level, 0));
		cardLevelText.text = level < 0 ? I18n.Fields["card_notowned"] : I18n.Fields["valueLevel"] + " " + (level + 1);

		// The price comes from the tapped card; at the top level there is nothing left to buy.
		int price = card != null ? card.NextLevelPrice() : 0;
		levelUpPriceText.text = price > 0 ? I18n.Fields["priceValue"] + ": " + price : I18n.Fields["card_maxlevel"];
		levelUpButton.gameObject.SetActive(level >= 0 && price > 0);
		levelUpButton.interactable = level >= 0 && card != null && card.CouldBeLeveled();

		Infobox infobox = infoboxMenu.GetComponent<Infobox>();
		if (infobox != null)
			infobox.ShowInfo("card", cardID);
	}

	public void CloseCardMenu ()
	{
		SoundsFX.Instance.Play("confirm01");
		cardMenu.SetActive(false);
	}

	// The level-up button: pays the next level's gems, raises the card's character in "cardsColl1"
	// by one and plays the anvil over the card. Refused when the card is not owned, at the top
	// level, or when the gems fall short.
	public void LevelUpSelected ()
	{
		Card_Script card = FindCard(selectedCard);
		if (card == null || OwnedLevel(selectedCard) < 0 || !card.CouldBeLeveled())
		{
			SoundsFX.Instance.Play("incorrect01");
			return;
		}

		SoundsFX.Instance.Play("anvil01");
		PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") - card.NextLevelPrice());
		char[] coll = PlayerPrefs.GetString("cardsColl1").ToCharArray();
		coll[selectedCard - 1]++;
		PlayerPrefs.SetString("cardsColl1", new string(coll));

		card.cardLevel++;
		card.PriceOfCard();
		card.LevelUpCardInMenu();
		ShowCardMenu(selectedCard);
	}

	// The I18n key "card" + three-digit ID + "name" + (level + 1) + "level", as Cards_Manager.CardName.
	public string CardName (int cardID, int cardLevel)
	{
		return I18n.Fields["card" + cardID.ToString("000") + "name" + (cardLevel + 1) + "level"];
	}

	// -1 when the card is not owned, else 0..3 ('1'..'4' in "cardsColl1").
	int OwnedLevel (int cardID)
	{
		return PlayerPrefs.GetString("cardsColl1")[cardID - 1] - '1';
	}

	// The collection's card with that ID (not an anvil's display copy).
	Card_Script FindCard (int cardID)
	{
		foreach (Card_Script card in FindObjectsOfType<Card_Script>())
		{
			if (card.cardID == cardID && card.tag != "previewObject")
				return card;
		}
		return null;
	}
}
