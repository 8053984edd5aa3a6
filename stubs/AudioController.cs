// Replacement for the audio library's AudioController, which no registry serves. There is no sound
// device here: it keeps which audio IDs are playing and prints each play and stop. Like the
// library's, one lives in the scene; the static calls go to it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
	static AudioController instance;
	readonly HashSet<string> playing = new HashSet<string>();

	public AudioController() { instance = this; }

	public static void Play(string audioID) { instance.playing.Add(audioID); Console.WriteLine("play " + audioID); }
	public static void Stop(string audioID) { instance.playing.Remove(audioID); Console.WriteLine("stop " + audioID); }
	public static bool IsPlaying(string audioID) => instance.playing.Contains(audioID);
}
