using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ixbeZa;
using NAB;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, then the rules the jobs rest on. Each builds its scenes with the example's Scenes,
/// runs the engine stand-in and clicks; the engine's state is shared, so the tests run one at a time.
/// </summary>
public class JobTests : IDisposable
{
	/// <summary>
	/// The singleton's own list, so clearing it in the constructor empties the log that SDKManager
	/// keeps across tests.
	/// </summary>
	readonly List<string> ads = SDKManager.GetInstance().requests;

	public JobTests()
	{
		// Clears only the prefs held in memory, so each test starts with no saved outfit or
		// unlocks; nothing is written until Save or process exit.
		PlayerPrefs.DeleteAll();
		ads.Clear();
		Scenes.Managers();
	}

	public void Dispose()
	{
		// Destroy only schedules removal at delay 0. Run(0) below carries it out and marks each
		// object of the tree destroyed, so old screens test false and are no longer found by tag.
		Scenes.Roots.ForEach(root => UnityEngine.Object.Destroy(root));
		Scenes.Roots.Clear();
		Engine.Run(0);
	}

	static string[] Played(Component owner) { return owner.GetComponent<AudioSource>().played.Select(clip => clip.name).ToArray(); }

	static string[] SoundsPlayed() { return Played(SoundController.SharedController()); }

	static DressupScreen DressUp()
	{
		Scenes.DressUp();
		DressupScreen screen = DressupScreen.InstantiateMyself();
		Engine.Run(2.1f);
		return screen;
	}

	static Button Item(int index) { return GridManager.Instance.transform.GetChild(index).GetComponent<Button>(); }

	/// <summary>
	/// The flag is set before the scene's Awake and Start run. In the tests below, true leaves the
	/// PaintController's AudioSource recording clips, and false makes Home load the level at once.
	/// </summary>
	static ToggleBrushModeUI Painting(bool isMute)
	{
		SoundController.SharedController().isMute = isMute;
		ToggleBrushModeUI brush = Scenes.Painting();
		Engine.Run(0);
		return brush;
	}

	[Fact]
	public void SavedOutfitIsReadBackAndFreeItemFlagsAreWritten()
	{
		string[] keys = { "dress", "shoes", "eyes", "hairs", "glasses" };
		Func<int[]> outfit = () => new[] { DataManager.Instance.dress, DataManager.Instance.shoes, DataManager.Instance.eyes, DataManager.Instance.hairs, DataManager.Instance.glasses };
		// Destroying the constructor's managers lets Managers below build a DataManager that reads
		// these prefs.
		Dispose();
		for (int i = 0; i < 5; i++) PlayerPrefs.SetInt(keys[i], i + 1);
		Scenes.Managers();
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, outfit());
		DataManager.Instance.dress = 9;
		DataManager.Instance.glasses = 7;
		DataManager.Instance.Save();
		Dispose();
		Scenes.Managers();
		Assert.Equal(new[] { 9, 2, 3, 4, 7 }, outfit());

		// Once the pending Starts have run, free items carry a 0 flag and their neighbours stay
		// unset (-1 here). DRESS1 and DRESS8 are set but DRESS2 and DRESS7 are not; DRESS35 is set
		// but not DRESS36, one past the 36 dresses numbered 0 to 35.
		Engine.Run(0);
		Assert.All(new[] { "DRESS1", "DRESS8", "DRESS35", "EYES2", "GLASSES0", "GLASSES9", "GLASSES15", "HAIRS1", "HAIRS8", "HAIRS22", "SHOES3", "SHOES10", "SHOES31" },
			key => Assert.Equal(0, PlayerPrefs.GetInt(key, -1)));
		Assert.All(new[] { "DRESS2", "DRESS7", "DRESS36", "EYES3", "GLASSES3", "GLASSES8", "GLASSES16", "HAIRS2", "HAIRS7", "HAIRS23", "SHOES4", "SHOES9", "SHOES32" },
			key => Assert.Equal(-1, PlayerPrefs.GetInt(key, -1)));
	}

	[Fact]
	public void CategoryButtonBuildsItsGrid()
	{
		DressUp();
		GridManager grid = GridManager.Instance;
		Assert.Equal(8, grid.transform.childCount);
		Assert.Equal(new[] { "ColorOfMyEyes" }, SoundsPlayed());

		grid.OnClickGridSideItem("ShoesButton");
		Engine.Run(0);
		Assert.Equal(grid.shoes, grid.transform.Cast<Transform>().Select(item => item.GetComponent<Image>().sprite));
		// SHOES is type 4 in the enum, so cells are 150 high from DRESSUP_ITEM_IMAGE_HEIGHTS[4]
		// and spaced 15 from GRID_SPACING[4]. The content height is 32 × 150 + 31 × 15 = 4800 +
		// 465 = 5265.
		Assert.Equal(new Vector2(150, 150), grid.GetComponent<GridLayoutGroup>().cellSize);
		Assert.Equal(new Vector2(0, 15), grid.GetComponent<GridLayoutGroup>().spacing);
		Assert.Equal(new Vector2(150, 32 * 150 + 15 * 31), grid.GetComponent<RectTransform>().sizeDelta);
		Assert.False(grid.transform.GetChild(0).Find("lock").gameObject.activeSelf);
		Assert.Equal(new[] { "ColorOfMyEyes", "tap", "IWantToWearNiceShoes" }, SoundsPlayed());
	}

	[Fact]
	public void SideButtonsAndItemsAskForAdsInTheirCadenceAndTheShownCategoryIsNotRebuilt()
	{
		DressUp();
		GridManager grid = GridManager.Instance;
		Transform firstEyes = grid.transform.GetChild(0);
		grid.OnClickGridSideItem("EyesButton");
		Engine.Run(0);
		// The Transform is the same one: tapping the category already shown keeps its cells rather
		// than building new ones.
		Assert.Same(firstEyes, grid.transform.GetChild(0));
		foreach (string button in new[] { "DressButton", "HairsButton", "ShoesButton", "GlassesButton", "DressButton" }) grid.OnClickGridSideItem(button);
		Assert.Equal(new[] { "ColorOfMyEyes", "tap", "tap", "ChooseADress", "tap", "HowMyHairLooking", "tap", "IWantToWearNiceShoes", "tap", "MyJewlery", "tap", "ChooseADress" }, SoundsPlayed());
		Assert.Equal(4, ads.Count);

		Engine.Run(0);
		// Run(0) first lets any Destroy from the taps above take effect, because a destroyed item
		// leaves its parent only then. The three item taps then add two "2,2" requests.
		for (int i = 0; i < 3; i++) Item(i).onClick.Invoke();
		Assert.Equal(new[] { "2,3", "2,3", "2,3", "2,3", "2,2", "2,2" }, ads);
	}

	[Fact]
	public void TappingAFreeItemDressesTheCharacterAndSavesTheOutfit()
	{
		DressupScreen screen = DressUp();
		Item(2).onClick.Invoke();
		Assert.Equal("eyes2", screen.character.eyes.sprite.name);
		Assert.Equal(2, DataManager.Instance.eyes);
		Assert.Equal(2, PlayerPrefs.GetInt("eyes"));
	}

	[Fact]
	public void LockedItemAsksForTheVideoAndUnlocksWhenItEnds()
	{
		DressupScreen screen = DressUp();
		DressUpItem item = Item(5).GetComponent<DressUpItem>();
		GameObject lockImage = item.transform.Find("lock").gameObject;
		item.isLocked = true;
		lockImage.SetActive(true);
		Item(5).onClick.Invoke();
		Assert.Equal(new[] { "3,1" }, ads);
		Assert.Equal("eyes0", screen.character.eyes.sprite.name);

		GridManager.Instance.onVideoAdCompleted();
		Assert.Equal("applause", SoundsPlayed().Last());
		Assert.Equal(0, PlayerPrefs.GetInt("EYES5", -1));
		Assert.False(item.isLocked || lockImage.activeSelf);
		Assert.Equal("eyes5", screen.character.eyes.sprite.name);
	}

	[Fact]
	public void DressUpScreenTweensInAndShowsItsButtonsInTime()
	{
		Scenes.DressUp();
		DressupScreen screen = DressupScreen.InstantiateMyself();
		Transform canvas = GameObject.FindGameObjectWithTag("Canvas").transform;
		Assert.Same(screen.transform, canvas.GetChild(canvas.childCount - 1));
		Assert.Equal(new Vector2(1500, 0), screen.GetComponent<RectTransform>().anchoredPosition);
		// Rounded because the delays are floats: 1.3f widened to a double is 1.2999999523..., not
		// 1.3.
		Assert.Equal(new[] { 1.0, 1.3, 1.6 }, screen.tweenAnimations.Select(tween => Math.Round(tween.delay, 3)));
		Assert.All(screen.tweenAnimations, tween => Assert.Equal(0.35f, tween.duration));
		Func<bool[]> animators = () => screen.tweenAnimations.Select(tween => tween.GetComponent<Animator>().enabled).ToArray();

		// Counted from InstantiateMyself, the animators switch on between 1.8 and 2.0 seconds. The
		// painting button appears between 9.9 and 10.1 seconds (1.8 + 0.2 + 7.9 = 9.9).
		Engine.Run(1.8f);
		Assert.All(screen.tweenAnimations, tween => Assert.True(tween.factor > 0));
		Assert.Equal(new[] { false, false, false }, animators());
		Engine.Run(0.2f);
		Assert.Equal(new[] { true, true, true }, animators());
		Engine.Run(7.9f);
		Assert.False(screen.paintingButton.activeSelf);
		Engine.Run(0.2f);
		Assert.True(screen.paintingButton.activeSelf);
	}

	[Fact]
	public void DressUpScreenButtonsNavigate()
	{
		DressupScreen screen = DressUp();
		Transform canvas = screen.transform.parent;
		screen.OnClickPainting();
		Assert.Equal(2, Application.loadedLevel);
		DataManager.Instance.hairs = 7;
		screen.OnClickReplay();
		Assert.Equal("hairs7", screen.character.hairs.sprite.name);

		GameObject modeSelection = canvas.Find("ModeSelectionScreen").gameObject;
		modeSelection.SetActive(false);
		// Home puts the main menu back as the Canvas's last child. The screen itself is destroyed
		// between 1.9 and 2.1 seconds later, which the test sees through Object's bool conversion.
		screen.OnClickHome();
		Assert.True(modeSelection.activeSelf);
		Assert.Same(modeSelection.transform, canvas.GetChild(canvas.childCount - 1));
		Engine.Run(1.9f);
		Assert.True(screen);
		Engine.Run(0.2f);
		Assert.False(screen);

		DressupScreen forward = DressupScreen.InstantiateMyself();
		forward.OnClickMoveForward();
		Assert.NotNull(canvas.GetChild(canvas.childCount - 1).GetComponent<DishWashingScreen>());
		screen = DressupScreen.InstantiateMyself();
		screen.Select();
		Assert.Equal("AdMediationSystemEnumUnity,AD_PLACEMENT_INTER_5TH_GRADE_STARTUP", ads.Last());
		Engine.Run(2);
		Assert.False(forward || screen);
	}

	[Fact]
	public void PaintingButtonsPlayTheirSoundsAndLevelLoadsLevel3()
	{
		PaintController paint = Painting(true).paintController;
		paint.OnClickHelp();
		paint.OnClickColor();
		paint.OnClickClearAll();
		paint.OnClickUndo();
		paint.PlayShapeAndFillSound(false);
		paint.PlayShapeAndFillSound(true);
		Assert.Equal(new[] { "helpSound", "colourPickingSound", "clearSound", "quackQuackSound", "buttonSound" }, Played(paint));
		paint.OnClickLevel();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(new[] { "2,2" }, ads);
	}

	[Fact]
	public void PaintingHomeLoadsAtOnceWhenMutedAndAfterTheClickClipOtherwise()
	{
		PaintController muted = Painting(false).paintController;
		Application.LoadLevel(0);
		muted.OnClickHome();
		Assert.Equal(1, Application.loadedLevel);

		PaintController sounding = Painting(true).paintController;
		Application.LoadLevel(0);
		sounding.OnClickHome();
		// This Home waits: the level is still 0 at 0.45 s and is 1 by 0.55 s, around the 0.5 s
		// length that Scenes.Clip gives every blank clip.
		Engine.Run(0.45f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { "buttonSound" }, Played(sounding));
	}

	[Fact]
	public void SaveCapturesTheBandFrom20PercentOfTheScreen75PercentTall()
	{
		PaintController paint = Painting(true).paintController;
		// The band works out as y = 20% of 1001 = 200.2 and height = 75% of 1001 = 750.75. The
		// expected (0, 200, 1000, 750) shows the height is truncated, not rounded.
		Screen.SetResolution(1000, 1001, false);
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { paint.OnClickSave(); }
		finally { Console.SetOut(console); }
		Assert.Contains("(0, 200, 1000, 750)", log.ToString());
		Assert.Equal(new[] { "saveSound" }, Played(paint));
	}

	[Fact]
	public void BrushToggleEraserAndFillSetTheBrush()
	{
		ToggleBrushModeUI brush = Painting(true);
		MobilePaint paint = brush.mobilePaint;
		brush.GetComponent<Toggle>().isOn = true;
		Assert.True(brush.sizesImage.gameObject.activeSelf);
		Assert.Equal(MobilePaint.DrawMode.Brush, paint.drawMode);
		Assert.Equal(Color.red, paint.paintColor);
		brush.GetComponent<Toggle>().isOn = false;

		paint.drawMode = MobilePaint.DrawMode.Default;
		brush.OnClickEraser();
		Assert.Equal(MobilePaint.DrawMode.Brush, paint.drawMode);
		Assert.Equal(paint.clearColor, paint.paintColor);
		brush.OnClickFillAndShape(false);
		Assert.Equal(Color.white, paint.paintColor);
		brush.OnClickFillAndShape(true);
		Assert.Equal(Color.red, paint.paintColor);
		Assert.Equal(new[] { "brushSound", "eraserSound" }, Played(brush.paintController));
		Assert.Equal(5, ads.Count);
	}

	[Fact]
	public void SizeCyclesAndTheIndicatorHidesAfterItsDelay()
	{
		ToggleBrushModeUI brush = Painting(false);
		GameObject sizes = brush.sizesImage.gameObject;
		brush.GetComponent<Toggle>().isOn = true;
		Engine.Run(4.99f);
		Assert.True(sizes.activeSelf);
		Engine.Run(0.02f);
		Assert.False(sizes.activeSelf);

		brush.GetComponent<Toggle>().isOn = false;
		brush.GetComponent<Toggle>().isOn = true;
		Engine.Run(4.9f);
		// brushSize starts at 15 from Scenes.Painting and steps 15 → 25 → 5 → 15 → 25; size 25
		// shows sprites[2].
		Assert.Equal(new[] { 25, 5, 15, 25 }, Enumerable.Range(0, 4).Select(_ => { brush.OnClickSize(); return brush.mobilePaint.brushSize; }).ToArray());
		Assert.Same(brush.sprites[2], brush.sizesImage.sprite);
		// The indicator is still shown 5.04 s after the second toggle, past the 5 s mark the first
		// part measured, and gone by 5.06 s. The hide now falls 0.14 to 0.16 s after the size
		// clicks.
		Engine.Run(0.14f);
		Assert.True(sizes.activeSelf);
		Engine.Run(0.02f);
		Assert.False(sizes.activeSelf);
	}

	[Fact]
	public void SketchPickerOpensTheChosenSketchAndUnlocksIt()
	{
		SelectionsScreen picker = Scenes.SketchPicker();
		Engine.Run(0);
		Transform button = picker.sketchButtons[5].transform;
		Assert.Same(picker.textures[5], button.GetChild(0).GetComponent<RawImage>().texture);
		Assert.Contains(button.GetChild(1).GetComponent<Image>().sprite, picker.kidSprites);
		Assert.False(button.GetChild(2).gameObject.activeSelf);
		Assert.True(picker.GetComponent<AudioSource>().mute);

		picker.sketchButtons[5].onClick.Invoke();
		Assert.Same(picker.textures[5], SelectionsScreen.selectedTexture);
		Assert.Equal(4, Application.loadedLevel);
		button.GetChild(2).gameObject.SetActive(true);
		picker.UnlockSketck();
		Assert.Equal(1, PlayerPrefs.GetInt("UNLOCK_PREFS5"));
		Assert.False(button.GetChild(2).gameObject.activeSelf);

		picker.OnClickHome();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(new[] { "2,2", "2,2" }, ads);
		PlayerPrefs.DeleteAll();
		// With the prefs cleared, the reward handler writes UNLOCK_PREFS5 again and loads level 4,
		// acting on sketch 5, the one clicked above.
		picker.HandleonRewardedVideoAd();
		Assert.Equal(1, PlayerPrefs.GetInt("UNLOCK_PREFS5"));
		Assert.Equal(4, Application.loadedLevel);
		picker.OnClickVideoDialogueClose();
		Assert.False(picker.videoAdDialogue.activeSelf);
	}
}
