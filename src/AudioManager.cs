using UnityEngine;

/// <summary>
/// Plays the game's sounds and music. The first one is kept across every scene; later copies remove
/// themselves.
/// </summary>
public class AudioManager : MonoBehaviour {

	public static AudioManager instance;
	public AudioSource MusicSource;
	public AudioClip[] AllMusic;
	public AudioSource[] Sources;
	public AudioClip[] Sounds;

	void Awake () {
		if(instance){
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void PlaySound(int sound, int source){
		Sources[source].clip = Sounds[sound];
		Sources[source].Play();
	}
}
