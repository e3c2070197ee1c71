/*
 * Checks the audio manager's music and effects sources, its holder for added sound objects, and
 * the layered looping tracks that layer requests and music requests switch between. Each test
 * builds a game from modules, drives it with runs, and then reads back the sources, their clips,
 * volumes and play state.
 */
using System.Collections.Generic;
using FenveRen.Core.Audio;
using FenveRen.Core.Managers;
using UnityEngine;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class AudioManagerTests : SceneTest
	{
		static AudioManager Audio() { return GameManager.GetInstance<AudioManager>(); }

		// Layered tracks on one object, each with a clip of that name.
		static GameObject EverloopModule(params string[] names)
		{
			// Every track loops and is added to the controller's list in the order of the names,
			// so Tracks()[0] is always the first name given.
			return Module<EverloopManager>(m =>
			{
				var controller = m.gameObject.AddComponent<EverloopController>();
				foreach (string name in names)
				{
					var track = m.gameObject.AddComponent<AudioSource>();
					track.clip = Clip(name);
					track.loop = true;
					controller.tracks.Add(track);
				}
			});
		}

		/// <summary>
		/// Each call adds a new requester object, and the tests expect the newest list of clip
		/// names to be the one that sounds.
		/// </summary>
		static void Layers(params string[] clips) { new GameObject("Layers").AddComponent<EverloopAdjust>().clips = new List<string>(clips); }

		static List<AudioSource> Tracks() { return GameManager.GetInstance<EverloopController>().tracks; }

		[Fact]
		public void PlaysMusicAndEffectsAdjustsAndStopsThem()
		{
			Game(AudioModule());
			Audio().PlayMusic(Clip("theme", 1f), true);
			Audio().PlayEffect(Clip("bell", 2f));
			Run(60);
			AudioSource music = Audio().musicSource, effects = Audio().effectsSource;
			Assert.True(music.isPlaying);
			Assert.Equal("theme", music.clip.name);
			Assert.True(effects.isPlaying);
			// Volumes are set per source type, so the music change leaves the effects volume
			// alone: 0.25 and 0.5 read back as given.
			Audio().AdjustVolume(AudioManager.SourceType.Music, 0.25f);
			Audio().AdjustVolume(AudioManager.SourceType.Effects, 0.5f);
			Assert.Equal((0.25f, 0.5f), (music.volume, effects.volume));
			Audio().StopAll();
			Assert.False(music.isPlaying);
			Assert.False(effects.isPlaying);
			// This clip is played without looping, so it is expected to have ended within 30 runs.
			Audio().PlayMusic(Clip("jingle", 0.5f), false);
			Run(30);
			Assert.False(music.isPlaying);
		}

		[Fact]
		public void AddPutsCopiesUnderTheHolderAndClearsThemUnlessTold()
		{
			Game(AudioModule());
			GameObject rain = Prefab("Rain"), wind = Prefab("Wind"), birds = Prefab("Birds");
			rain.tag = "Rain";
			Audio().Add(rain);
			Transform holder = GameObject.FindGameObjectWithTag("Rain").transform.parent;
			// Passing false keeps the rain copy, so the holder has two children; the default Add
			// of birds afterwards leaves only its clone.
			Audio().Add(wind, false);
			Run();
			Assert.Equal("Audio", holder.name);
			Assert.Equal(2, holder.childCount);
			Audio().Add(birds);
			Run();
			Assert.Equal(1, holder.childCount);
			Assert.Equal("Birds(Clone)", holder.GetChild(0).name);
		}

		[Fact]
		public void StartRequiresBothSources()
		{
			// Only the music source is assigned, so start fails because the effects source is
			// missing.
			Assert.Throws<MissingComponentException>(() => Game(Module<AudioManager>(m => m.musicSource = m.gameObject.AddComponent<AudioSource>())));
		}

		[Fact]
		public void EverloopLayersFadeInAndMusicReplacesThem()
		{
			Game(AudioModule(), EverloopModule("drums", "bass", "strings"));
			Audio().PlayMusic(Clip("theme"), true);
			Layers("drums", "bass");
			// After 25 runs the first layer is mid-fade, between 0.3 and 0.7, and the theme has
			// stopped. By 55 runs both named layers are at full volume, and the unnamed strings
			// track is still silent.
			Run(25);
			List<AudioSource> tracks = Tracks();
			Assert.False(Audio().musicSource.isPlaying);
			Assert.InRange(tracks[0].volume, 0.3f, 0.7f);
			Run(30);
			Assert.Equal((true, true, false), (tracks[0].isPlaying, tracks[1].isPlaying, tracks[2].isPlaying));
			Assert.Equal((1f, 1f), (tracks[0].volume, tracks[1].volume));
			// A music request stops the layers and plays its clip on the music source with looping
			// on.
			new GameObject("Music").AddComponent<MusicAdjust>().musicClip = Clip("waltz");
			Run();
			Assert.False(tracks[0].isPlaying || tracks[1].isPlaying);
			Assert.True(Audio().musicSource.isPlaying && Audio().musicSource.loop);
			Assert.Equal("waltz", Audio().musicSource.clip.name);
		}

		[Fact]
		public void NewLayersFadeTheOldOutAndUnknownNamesAreSkipped()
		{
			Game(AudioModule(), EverloopModule("drums", "strings"));
			Layers("drums");
			Run(60);
			// "harp" matches no track and is skipped. Strings fades in while drums fades out:
			// drums is still audible at mid volume after 25 runs and has stopped after 55.
			Layers("strings", "harp");
			Run(25);
			List<AudioSource> tracks = Tracks();
			Assert.True(tracks[0].isPlaying);
			Assert.InRange(tracks[0].volume, 0.3f, 0.7f);
			Run(30);
			Assert.False(tracks[0].isPlaying);
			Assert.Equal(1f, tracks[1].volume);
			Assert.True(tracks[1].isPlaying);
		}

		[Fact]
		public void MusicAdjustPlaysWithoutAnEverloopManager()
		{
			Game(AudioModule());
			// With no layer controller present, the music request still plays on the music source.
			new GameObject("Music").AddComponent<MusicAdjust>().musicClip = Clip("waltz");
			Run();
			Assert.True(Audio().musicSource.isPlaying);
		}
	}
}
