/*
 * Checks that SoundsFX.Instance.Play leaves the scene's audio source idle while the SoundsOn
 * preference is 0, and loads and plays the named clip when it is 1.
 */
using UnityEngine;
using Xunit;

/// <summary>Sound effects follow the SoundsOn setting.</summary>
public class SoundsFXTests
{
	[Fact]
	public void SilentWhenSoundsOff_PlaysWhenOn()
	{
		Harness.Boot();
		AudioSource source = GameObject.Find("SoundsFX").GetComponent<AudioSource>();
		// Stopping and clearing the source first means a null clip afterwards can only come from
		// the silent call.
		source.Stop();
		source.clip = null;

		PlayerPrefs.SetInt("SoundsOn", 0);
		SoundsFX.Instance.Play("coin01");
		Assert.Null(source.clip);
		Assert.False(source.isPlaying);

		PlayerPrefs.SetInt("SoundsOn", 1);
		SoundsFX.Instance.Play("coin01");
		Assert.Equal("coin01", source.clip.name);
		Assert.True(source.isPlaying);
	}
}
