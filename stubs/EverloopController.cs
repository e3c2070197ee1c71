// Replaces the layered-music package: tracks whose volumes fade over the given seconds, frame by
// frame; a layer faded in plays, and a track faded out with stopAfter stops.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EverloopController : MonoBehaviour
{
	public List<AudioSource> tracks = new List<AudioSource>();
	readonly Dictionary<AudioSource, (float from, float to, float seconds, float elapsed, bool stop)> fades = new Dictionary<AudioSource, (float, float, float, float, bool)>();

	public void StopAll()
	{
		fades.Clear();
		foreach (AudioSource track in tracks) track.Stop();
	}

	public void FadeOutAll(float seconds, bool stopAfter)
	{
		foreach (AudioSource track in tracks.Where(t => t.isPlaying)) fades[track] = (track.volume, 0f, seconds, 0f, stopAfter);
	}

	public void FadeInLayer(AudioSource layer, float seconds, bool fromSilence)
	{
		if (fromSilence) layer.volume = 0f;
		if (!layer.isPlaying) layer.Play();
		fades[layer] = (layer.volume, 1f, seconds, 0f, false);
	}

	void Update()
	{
		foreach (KeyValuePair<AudioSource, (float from, float to, float seconds, float elapsed, bool stop)> pair in fades.ToList())
		{
			var fade = pair.Value;
			fade.elapsed += Time.deltaTime;
			pair.Key.volume = Mathf.Lerp(fade.from, fade.to, fade.elapsed / fade.seconds);
			fades[pair.Key] = fade;
			if (fade.elapsed < fade.seconds) continue;
			fades.Remove(pair.Key);
			if (fade.stop) pair.Key.Stop();
		}
	}
}
