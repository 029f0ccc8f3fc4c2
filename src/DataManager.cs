/*
 * Keeps one persistent holder of five outfit selection indices, loaded from PlayerPrefs on Awake
 * and written back only when Save is called. On Start, the surviving instance sets many per-item
 * PlayerPrefs keys back to 0.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {

	public static DataManager Instance = null;

	[HideInInspector]
	public int dress = 0;

	[HideInInspector]
	public int shoes = 0;

	[HideInInspector]
	public int eyes = 0;

	[HideInInspector]
	public int hairs = 0;

	[HideInInspector]
	public int glasses = 0;

	/// <summary>
	/// The first copy is Instance, and DontDestroyOnLoad keeps it across scenes; a copy that a later
	/// load brings destroys itself. A key that was never saved reads as 0.
	/// </summary>
	void Awake () {
		if (Instance) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(this);
		Instance = this;
		dress = PlayerPrefs.GetInt("dress", 0);
		shoes = PlayerPrefs.GetInt("shoes", 0);
		eyes = PlayerPrefs.GetInt("eyes", 0);
		hairs = PlayerPrefs.GetInt("hairs", 0);
		glasses = PlayerPrefs.GetInt("glasses", 0);
	}

	void Start () {
		// A duplicate that Awake already destroyed must not rewrite the keys.
		if (Instance != this) return;
		// Keys are the enum name followed by the index, such as DRESS0 and DRESS1. The gaps
		// between ranges (DRESS 2–7, GLASSES 3–8, HAIRS 2–7, SHOES 4–9) are left as stored. This
		// runs on every launch.
		for(int i=0; i < 2; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.DRESS.ToString()+i, 0);
		}
		for(int i=8; i < 36; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.DRESS.ToString()+i, 0);
		}
		for(int i=0; i < 3; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.EYES.ToString()+i, 0);
		}
		for(int i=0; i < 3; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.GLASSES.ToString()+i, 0);
		}
		for(int i=9; i < 16; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.GLASSES.ToString()+i, 0);
		}
		for(int i=0; i < 2; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.HAIRS.ToString()+i, 0);
		}
		for(int i=8; i < 23; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.HAIRS.ToString()+i, 0);
		}
		for(int i=0; i < 4; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.SHOES.ToString()+i, 0);
		}
		for(int i=10; i < 32; i++){
			PlayerPrefs.SetInt(Constants.DressUpItemType.SHOES.ToString()+i, 0);
		}
	}

	/// <summary>
	/// Writes the five fields under the same keys Awake reads.
	/// </summary>
	public void Save(){
		PlayerPrefs.SetInt("dress", dress);
		PlayerPrefs.SetInt("shoes", shoes);
		PlayerPrefs.SetInt("eyes", eyes);
		PlayerPrefs.SetInt("hairs", hairs);
		PlayerPrefs.SetInt("glasses", glasses);
	}
	
	void Update () {
	
	}
}
