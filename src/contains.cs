/*
 * PlayerPrefs key names for the sound and music flags, read by the settings and audio scripts.
 */
using UnityEngine;

public class contains : MonoBehaviour
{

	public static string KEY_SOUND = "SOUND_STATE";
	public static string KEY_MUSIC = "MUSIC_STATE";
}
