// The scene "Initial": the boot manager that seeds the save, and the loading screen.
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public partial class Scenes
{
	static void BuildInitial ()
	{
		Obj<Initial_Manager> ("Initial Manager");
		SceneLoader ();
	}

	// "Scene Loader" with scene_loader: an inactive loading screen holding the hero animation and
	// the progress text. Every scene that changes scenes through it has one.
	static void SceneLoader ()
	{
		scene_loader loader = Obj<scene_loader> ("Scene Loader");
		GameObject screen = Obj ("Loading Screen", loader.gameObject);
		loader.loadingScreen = screen;
		loader.skeleton = Obj<SkeletonAnimation> ("Loading Hero", screen);
		loader.progressText = Obj<Text> ("Progress Text", screen);
		Label ("Loading Text", screen, "loading");
		screen.SetActive (false);
	}

	// What every scene after Initial has: the Scene Loader, "SoundsFX" with SoundsFX and its AudioSource,
	// and "Music" with MusicPlayer and its AudioSource.
	static void LoaderAndSound ()
	{
		SceneLoader ();
		Add<SoundsFX> (Obj<AudioSource> ("SoundsFX").gameObject);
		AudioSource music = Obj<AudioSource> ("Music");
		music.clip = AudioClip.Create ("music", 44100, 1, 44100, false);
		music.loop = true;
		Add<MusicPlayer> (music.gameObject);
	}
}
