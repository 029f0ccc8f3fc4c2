using System;
using System.Collections.Generic;
using System.Linq;
using ixbeZa;
using NAB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes as their Unity scenes would, with blank placeholder art: each scene's objects
/// are set up inactive, then activated together, which wakes them. The example and the tests share it.
/// </summary>
public static class Scenes
{
	/// <summary>Every scene root built, so that a test can destroy them.</summary>
	public static readonly List<GameObject> Roots = new List<GameObject>();

	static readonly List<GameObject> unloaded = new List<GameObject>();

	/// <summary>The managers every scene uses: DataManager and SoundController with blank clips.</summary>
	public static void Managers()
	{
		GameObject managers = Root("Managers");
		managers.AddComponent<DataManager>();
		managers.AddComponent<AudioSource>();
		Blank(managers.AddComponent<SoundController>(), Clip);
		Load();
	}

	/// <summary>The Canvas with the main menu, and the "DressUpScreen" and "DishWashingScreen" prefabs.</summary>
	public static void DressUp()
	{
		GameObject canvas = Root("Canvas");
		canvas.tag = "Canvas";
		Child<ModeSelectionScreen>("ModeSelectionScreen", canvas);
		Load();

		DressupScreen screen = Prefab("DressUpScreen").AddComponent<DressupScreen>();
		screen.tweenAnimations = new[] { "HomeButton", "ReplayButton", "NextButton" }.Select(name =>
		{
			UITweener tween = Child<UITweener>(name, screen.gameObject);
			tween.gameObject.AddComponent<Animator>().enabled = false;
			return tween;
		}).ToArray();
		screen.paintingButton = Child<Button>("PaintingButton", screen.gameObject).gameObject;
		screen.paintingButton.SetActive(false);

		DressUpItem item = Prefab("DressUpItem").AddComponent<DressUpItem>();
		item.gameObject.AddComponent<Image>();
		item.gameObject.AddComponent<Button>();
		Child<Image>("lock", item.gameObject);

		GameObject gridObject = Child<GridLayoutGroup>("Grid", screen.gameObject).gameObject;
		GridManager grid = gridObject.AddComponent<GridManager>();
		grid.GridItemPrefab = item;
		grid.scrollRect = Child<ScrollRect>("ScrollView", screen.gameObject);
		grid.dresses = Sprites("dress", 36);
		grid.eyes = Sprites("eyes", 8);
		grid.glasses = Sprites("glasses", 16);
		grid.hairs = Sprites("hairs", 23);
		grid.shoes = Sprites("shoes", 32);
		Character character = Child<Character>("Character", screen.gameObject);
		Blank(character, name => Child<Image>(name, character.gameObject));
		screen.character = grid.character = character;

		Engine.AddPrefab("DressUpScreen", screen.gameObject);
		Engine.AddPrefab("DishWashingScreen", Prefab("DishWashingScreen").AddComponent<DishWashingScreen>().gameObject);
	}

	/// <summary>The sketch picker: six sketch buttons (picture, kid, lock) in a grid, and the video dialogue.</summary>
	public static SelectionsScreen SketchPicker()
	{
		SelectionsScreen screen = Root("SelectionsScreen").AddComponent<SelectionsScreen>();
		screen.gameObject.AddComponent<AudioSource>();
		Blank(screen, Clip);
		screen.m_Grid = Child<GridLayoutGroup>("Grid", screen.gameObject).gameObject;
		screen.textures = Enumerable.Range(0, 6).Select(i => new Texture2D { name = "sketch" + i }).ToArray();
		screen.kidSprites = Sprites("kid", 6);
		screen.sketchButtons = screen.textures.Select(texture =>
		{
			Button button = Child<Button>(texture.name, screen.m_Grid);
			Child<RawImage>("Picture", button.gameObject);
			Child<Image>("Kid", button.gameObject);
			Child<Image>("Lock", button.gameObject);
			return button;
		}).ToArray();
		screen.videoAdDialogue = Child<Image>("VideoAdDialogue", screen.gameObject).gameObject;
		screen.videoAdPaintingPicture = Child<RawImage>("Picture", screen.videoAdDialogue);
		Load();
		return screen;
	}

	/// <summary>The painting screen: PaintController with its Sounds, the brush toggle, MobilePaint and CaptureAndSave.</summary>
	public static ToggleBrushModeUI Painting()
	{
		PaintController paint = Root("Painting").AddComponent<PaintController>();
		paint.gameObject.AddComponent<AudioSource>();
		paint.mainMenuLevelIndex = 1;
		paint.soundsData = new Sounds();
		Blank(paint.soundsData, Clip);
		paint.mobilePaint = Child<MobilePaint>("MobilePaint", paint.gameObject);
		paint.mobilePaint.paintColor = Color.white;
		paint.mobilePaint.brushSize = 15;
		paint.captureAndSave = paint.gameObject.AddComponent<CaptureAndSave>();

		ToggleBrushModeUI brush = Child<Toggle>("BrushToggle", paint.gameObject).gameObject.AddComponent<ToggleBrushModeUI>();
		brush.sizesImage = Child<Image>("Sizes", paint.gameObject);
		brush.sprites = Sprites("size", 3);
		brush.mobilePaint = paint.mobilePaint;
		brush.paintController = paint;
		Load();
		return brush;
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name, length = 0.5f }; }

	static Sprite[] Sprites(string name, int count) { return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray(); }

	/// <summary>Gives each public field of type T a blank placeholder named after it.</summary>
	static void Blank<T>(object target, Func<string, T> make)
	{
		foreach (var field in target.GetType().GetFields().Where(f => f.FieldType == typeof(T))) field.SetValue(target, make(field.Name));
	}

	static GameObject Root(string name)
	{
		GameObject root = Prefab(name);
		unloaded.Add(root);
		return root;
	}

	static GameObject Prefab(string name)
	{
		var prefab = new GameObject(name);
		prefab.SetActive(false);
		return prefab;
	}

	static T Child<T>(string name, GameObject parent) where T : Component, new()
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child.AddComponent<T>();
	}

	/// <summary>Activates the roots built since the last load, which wakes what is on them.</summary>
	static void Load()
	{
		unloaded.ForEach(root => root.SetActive(true));
		Roots.AddRange(unloaded);
		unloaded.Clear();
	}
}
