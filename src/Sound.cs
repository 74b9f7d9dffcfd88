/*
 * Keeps one persistent audio object with two looping AudioSources as a static manager. soundPlayer
 * carries background music and one-shot effects, and soundLooper carries a separate looping clip.
 * Clips load from Resources under Prefabs/Sound/, and the byte constants map to clip names through
 * names. Create or Init must run before any play call, since every method uses the static sources;
 * openMusic and openSound gate music and effects.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sound : MonoBehaviour
{
	public const byte //Dictionary之Key泛型不可为子类，故用byte代替。
		BUTTON = 0,
		OPEN = 1,
		TRAIL = 2,
		LASER = 3,
		SHOT = 4,
		BOMB = 5,
		SWISHIN = 6,
		SWISHOUT = 7,
		MONEY = 8,
		WARING = 9;
	/// <summary>
	/// When true, Awake registers only the interface sounds and skips trail, laser, shot, bomb and
	/// waring.
	/// </summary>
	public static bool isFast = true;
	public static bool openMusic = true;
	public static bool openSound = true;
	public static Dictionary<byte,string> names = new Dictionary<byte, string> ();
	public static GameObject audioObj;
	public static AudioSource soundPlayer,soundLooper;

	static string bgName;
	static string loopName;
	public static Dictionary<string,AudioClip> audioClips = new Dictionary<string, AudioClip>();
	static AudioClip audioClip;

	void Awake()
	{
		// names is static, so only the first Sound instance fills it; later instances would
		// otherwise hit duplicate keys in Add.
		if(names.Count == 0)
		{
			if(!isFast)
			{
				names.Add (TRAIL,"trail");
				names.Add (LASER,"laser");
				names.Add (SHOT,"shot");
				names.Add (BOMB,"bomb");
				names.Add (WARING,"waring");
			}
			names.Add (BUTTON,"button");
			names.Add(OPEN,"open");
			names.Add(SWISHIN,"swishin");
			names.Add (SWISHOUT,"swishout");
			names.Add(MONEY,"money");
		}
	}

	// Use this for initialization
	void Start () {
		// Keeps the shared audio object alive across scene loads.
		DontDestroyOnLoad (audioObj);
	}

	/// <summary>
	/// 委托初始管理器添加组件。
	/// </summary>
	public static void Create()
	{
		if (!audioObj) {
			Init ();
		}
	}

	public static void Init()
	{
		GameObject obj = Resources.Load("Prefabs/Sound/Audio") as GameObject;
		audioObj = Object.Instantiate (obj) as GameObject;
		soundPlayer = audioObj.AddComponent<AudioSource> ();
		soundPlayer.loop = true;
		soundLooper = audioObj.AddComponent<AudioSource> ();
		soundLooper.loop = true;
	}

	public static void PlayMusic(string name)
	{
		if (bgName == name) {//if same, compare isPlaying.
			if(soundPlayer.isPlaying)
				return;
		} else {//if not same, compare musicon
			// The clip is swapped and remembered even when music is off, so Continue can start it
			// once music is turned on.
			soundPlayer.clip = Resources.Load("Prefabs/Sound/" + name) as AudioClip;
			bgName = name;
		}
		if(!openMusic)
			return;
		soundPlayer.Play ();
	}

	public static void Continue()
	{
		if (openMusic && soundPlayer.clip)
			soundPlayer.Play ();
	}

	public static void Pause()
	{
		if (soundPlayer.isPlaying)
			soundPlayer.Pause ();
	}

	public static void PlayMusic(byte key)
	{
		string name;
		if(names.TryGetValue(key,out name))
			PlayMusic (name);
	}

	/// <summary>
	/// Ignores openMusic and openSound; a repeat call with the same name only resumes a stopped
	/// looper.
	/// </summary>
	public static void PlayLooper(string name)
	{
		if (loopName == name) {
			if(!soundLooper.isPlaying)
				soundLooper.Play();
			return;
		} else {
			soundLooper.clip = Resources.Load("Prefabs/Sound/" + name) as AudioClip;
			loopName = name;
		}
		soundLooper.Play ();
	}

	public static void PauseLooper()
	{
		if (soundLooper.isPlaying)
			soundLooper.Pause ();
	}

	public static void PlayLooper(byte key)
	{
		string name;
		if(names.TryGetValue(key,out name))
			PlayLooper(name);
	}

	public static void PlaySound(string name)
	{
		if(!openSound)
			return;
		// Clips are loaded once and cached in audioClips until Free clears the cache.
		if (!audioClips.TryGetValue (name, out audioClip))
		{
			audioClip = Resources.Load ("Prefabs/Sound/" + name) as AudioClip;
			audioClips.Add(name,audioClip);
		}
		soundPlayer.PlayOneShot (audioClip);
	}
	public static void PlaySound(string name,float volumeScale)
	{
		if(!openSound)
			return;
		if (!audioClips.TryGetValue (name, out audioClip))
		{
			audioClip = Resources.Load ("Prefabs/Sound/" + name) as AudioClip;
			audioClips.Add(name,audioClip);
		}
		soundPlayer.PlayOneShot (audioClip,volumeScale);
	}
	public static void PlaySound(byte key)
	{
		string name;
		// Unknown keys are ignored silently.
		if(names.TryGetValue(key,out name))
			PlaySound (name);
	}
	public static void PlaySound(byte key,float volumeScale)
	{
		string name;
		if(names.TryGetValue(key,out name))
			PlaySound (name,volumeScale);
	}

	public static void SetMusic(bool open)
	{
		openMusic = open;
		if (open) {
			Continue();
		} else {
			Pause();
		}
	}

	public static void SetSound(bool open)
	{
		openSound = open;
	}

	public static void Free()
	{
		audioClips.Clear ();
	}
}
