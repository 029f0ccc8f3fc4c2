/*
 * Builds the sketch-picking screen. Start gives each button a click handler, a texture, a shuffled
 * kid sprite and a visibility for its third child based on stored unlocks. Picking a sketch stores
 * its texture in the static selectedTexture, so the scene loaded at index 4 can read it. It also
 * records selectedIndex, which the unlock methods use as the PlayerPrefs key suffix. Instance is
 * set in Awake so other objects can reach this screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SelectionsScreen : MonoBehaviour
{
    #region MEMBER
    private int selectedIndex;

    public int paintingLevelIndex = 1;
    
    private const string UNLOCK_PREFS = "UNLOCK_PREFS";
    public Button[] sketchButtons;
    public Texture2D[] textures;
    public Sprite[] kidSprites;
    public static Texture2D selectedTexture;
    public int homeLevelIndex;

    private AudioSource mAudioSource;

    public AudioClip startColouring;
    public AudioClip homeSound;
    public AudioClip bgMusic;

    public GameObject videoAdDialogue;
    public RawImage videoAdPaintingPicture;

    public Character character;

    public GameObject m_Grid;

    public static SelectionsScreen Instance;
    #endregion

    #region UNITY
    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Nine entries with values 0–5 index kidSprites; kidSpriteIndices[i] is read once per button,
        // so there must be no more than nine buttons.
        int[] kidSpriteIndices = { 0, 1, 2, 3, 4, 5, 0, 1, 2};
        kidSpriteIndices = ShuffleArray(kidSpriteIndices);

        for (int i = 0; i < sketchButtons.Length; i++)
        {
            Button button = sketchButtons[i];
            if (button == null)
                continue;
            // Copies i into a per-iteration local so each lambda keeps its own index rather than
            // sharing the loop variable.
            int sketchIndex = i;
            button.onClick.AddListener(
                () => { OnClickSketch(sketchIndex); });

            // Child 0 takes the texture and child 1 the sprite, both looked up by i, so textures
            // must have at least as many entries as sketchButtons.
            button.transform.GetChild(0).GetComponent<RawImage>().texture = textures[i];
            button.transform.GetChild(1).GetComponent<Image>().sprite = kidSprites[kidSpriteIndices[i]];
            // The first five sketches count as unlocked whatever PlayerPrefs holds; the others
            // need the key UNLOCK_PREFS followed by their index set to 1.
            if(PlayerPrefs.GetInt(UNLOCK_PREFS + i, 0) == 1 || i == 0 || i == 1 || i == 2 || i == 3 || i == 4)
            {
                button.transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                button.transform.GetChild(2).gameObject.SetActive(true);
            }
            button.transform.GetChild(2).gameObject.SetActive(false);
        }

        mAudioSource = GetComponent<AudioSource>();
        mAudioSource.mute = !SoundController.SharedController().isMute;
    }

    #endregion
    void OnEnable()
    {
    }

    public void HandleonRewardedVideoAd()
    {
        // Marks the selected sketch unlocked under the same key Start reads, then goes straight to
        // the painting scene.
        PlayerPrefs.SetInt(SelectionsScreen.UNLOCK_PREFS + selectedIndex, 1);
        LoadNextLevel();
    }

    private void OnDisable()
    {
    }

    

    public void OnClickHome()
    {
        SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B2);
        LoadHomeLevel();
    }

    void LoadHomeLevel()
    {
        Application.LoadLevel(2);
    }

    public void OnClickSketch(int index)
    {
        selectedTexture = textures[index];
        selectedIndex = index;

        LoadNextLevel();
        SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B2);
    }

	public void UnlockSketck(){
		PlayerPrefs.SetInt(UNLOCK_PREFS + selectedIndex, 1);
		PlayerPrefs.Save();
        // Relies on the grid's children being in the same order as sketchButtons, so selectedIndex
        // reaches the right button, whose third child is hidden.
        m_Grid.transform.GetChild(selectedIndex).GetChild(2).gameObject.SetActive(false);
	}

    void LoadNextLevel()
    {
        Application.LoadLevel(4);
    }

    #region HELPER
    /// <summary>
    /// Fisher–Yates shuffle done in place, returning the same array. For nine entries the first
    /// step swaps index 8 with a random index from 0 to 8, the next swaps index 7 with one from 0
    /// to 7, and so on.
    /// </summary>
    static T[] ShuffleArray<T>(T[] array)
    {
        var random = new System.Random();
        for (int i = array.Length; i > 0; i--)
        {
            var j = random.Next(i);
            var temp = array[j];
            array[j] = array[i - 1];
            array[i - 1] = temp;
        }
        return array;
    }
    #endregion

    public void OnClickVideoDialogueClose()
    {
        videoAdDialogue.SetActive(false);
    }

    public void OnClickVideoDialogueWatch()
    {
    }
}
