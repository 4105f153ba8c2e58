using System.IO;
using UnityEngine;
using Xunit;
public class ScratchTests
{
	[Fact]
	public void Scratch ()
	{
		Harness.Boot ();
		PlayerPrefs.SetString ("cardsDeck1", ":IN24;A6QSRH=1L");
		PlayerPrefs.SetString ("barbarLevels", ">10d15555");
		PlayerPrefs.SetInt ("Tutorial", 0);
		var log = new System.Text.StringBuilder ();
		foreach (string c in new[] { "call Menu Manager Menu_Manager.HeroMenuOn", "call Menu Manager Menu_Manager.SelectHero barbar", "wait 8", "scene", "click Card MERCENARY", "wait 2", "show" })
			log.AppendLine ("> " + c + "\n" + Harness.Run (c));
		var gc = GameObject.Find ("Game Controller").GetComponent<Game_Controller> ();
		foreach (var d in gc.cardManager.deck) log.AppendLine (d.name + " pos " + d.GetComponent<Card_Script> ().cardPosition + " played " + d.GetComponent<Card_Script> ().cardWasPlayed + " inter " + d.GetComponent<UnityEngine.UI.Button> ().interactable);
		log.AppendLine ("merc " + gc.mercenary);
		File.WriteAllText ("/tmp/scratch.txt", log.ToString ());
	}
}
