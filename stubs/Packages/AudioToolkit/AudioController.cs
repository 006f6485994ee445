// Stand-in for the audio toolkit: plays nothing, keeps and logs what plays and each category's volume.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : SingletonMonoBehaviour<AudioController>
{
	public static List<string> playing = new List<string>();
	public static string music;
	public static Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();

	public static void Play(string audioID)
	{
		Debug.Log("Audio: Play " + audioID);
		// No sound plays, and the ID is only logged and listed once in playing.
		if (!playing.Contains(audioID))
			playing.Add(audioID);
	}

	public static void Stop(string audioID, float fadeOut)
	{
		Debug.Log("Audio: Stop " + audioID + " fading " + fadeOut + " s");
		playing.Remove(audioID);
	}

	public static void PlayMusic(string audioID)
	{
		Debug.Log("Audio: PlayMusic " + audioID);
		music = audioID;
	}

	public static void SetCategoryVolume(string category, float volume)
	{
		Debug.Log("Audio: " + category + " volume " + volume);
		categoryVolumes[category] = volume;
	}
}
