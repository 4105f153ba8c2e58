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
	public static GameObject SceneLoader ()
	{
		scene_loader loader = Obj<scene_loader> ("Scene Loader");
		GameObject screen = Obj ("Loading Screen", loader.gameObject);
		loader.loadingScreen = screen;
		loader.skeleton = Obj<SkeletonAnimation> ("Loading Hero", screen);
		loader.progressText = Obj<Text> ("Progress Text", screen);
		Label ("Loading Text", screen, "loading");
		screen.SetActive (false);
		return loader.gameObject;
	}

	// "SoundsFX" with SoundsFX and its AudioSource.
	public static GameObject SoundsFXObject ()
	{
		GameObject go = Obj ("SoundsFX");
		Add<AudioSource> (go);
		Add<SoundsFX> (go);
		return go;
	}

	// "Music" with MusicPlayer and its AudioSource.
	public static GameObject MusicObject ()
	{
		GameObject go = Obj ("Music");
		AudioSource music = Add<AudioSource> (go);
		music.clip = AudioClip.Create ("music", 44100, 1, 44100, false);
		music.loop = true;
		Add<MusicPlayer> (go);
		return go;
	}
}
