using UnityEngine;

/// <summary>
/// The scene's sound player: the dress-up hints, tap and applause, played through its AudioSource.
/// </summary>
public class SoundController : MonoBehaviour {

	static SoundController instance;

	/// <summary>
	/// Read by the painting and sketch screens for their own AudioSource.
	/// </summary>
	public bool isMute;

	public AudioClip ChooseADress, ColorOfMyEyes, MyJewlery, HowMyHairLooking, IWantToWearNiceShoes;

	public AudioClip tap, applause;

	private AudioSource audioSource;

	void Awake () {
		if (!instance)
			instance = this;
		audioSource = GetComponent<AudioSource>();
	}

	public static SoundController SharedController () {
		return instance;
	}

	public static void PlayFX (AudioClip clip) {
		instance.audioSource.PlayOneShot(clip);
	}

	public static void PlayTapFX () {
		PlayFX(instance.tap);
	}

	public static void PlayApplauseFX (float volume) {
		instance.audioSource.PlayOneShot(instance.applause, volume);
	}
}
