// The scene "Tutorial": the tutorial's pages and its last button, which ends it through Buttons_Manager.
using UnityEngine;
using UnityEngine.UI;

public partial class Scenes
{
	static void BuildTutorial ()
	{
		LoaderAndSound ();
		Buttons_Manager bm = Obj<Buttons_Manager> ("Buttons Manager");
		GameObject canvas = Obj ("Canvas");
		Add<Canvas> (canvas);
		GameObject page = Obj ("Tutorial Page", canvas);
		Label ("Tutorial Title", page, "tutorial");
		Btn ("Finish Tutorial", page, bm.TutorialDone, "tutorial_done");
	}
}
