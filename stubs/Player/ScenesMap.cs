// Map_Controller's map scene (its name is not in the code; the Menu's "Map Button" loads "Map"):
// the dungeons on the world map, and the base (deck) view.
using UnityEngine;
using UnityEngine.UI;

public partial class Scenes
{
	static void BuildMap ()
	{
		LoaderAndSound ();
		Obj<Buttons_Manager> ("Buttons Manager");
		GameObject canvas = Obj ("Canvas");
		Add<Canvas> (canvas);
		Map_Controller mc = Obj<Map_Controller> ("Map Controller");
		GameObject map = Obj ("Map UI", canvas);
		mc.mapUI = map;
		for (int i = 1; i <= 5; i++) {
			string dng = "dng" + i.ToString ("000");
			Btn ("Dungeon " + i, map, () => mc.LoadDungeon (dng));
		}
		Btn ("Base Button", map, () => mc.ChangeMenu ("base"), "base");
		GameObject bases = Obj ("Base UI", canvas);
		mc.cardsUI = bases;
		Btn ("Back To Map", bases, () => mc.ChangeMenu ("map"), "map");
		bases.SetActive (false);
	}
}
