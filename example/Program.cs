// Plays the engine's part: builds each scene as Unity would, runs it and clicks through its jobs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static string Names<T>(System.Collections.Generic.IEnumerable<T> items) { return string.Join(", ", items); }

Scenes.Managers();
Scenes.DressUp();
DressupScreen screen = DressupScreen.InstantiateMyself();
// First runs the Starts that activation queued, which dress the character from the saved outfit,
// then the Invokes due in the first 2.5 seconds.
Engine.Run(2.5f);
Character character = screen.character;
// A lambda, so each call reads the Images again and shows the outfit as it is at that moment.
Func<string> outfit = () => Names(new[] { character.dress, character.shoes, character.eyes, character.hairs, character.glasses }.Select(i => i.sprite));
Console.WriteLine("Saved outfit shown: " + outfit());
GridManager grid = GridManager.Instance;
Transform items = grid.transform;
Console.WriteLine("Grid at 2 s: " + items.childCount + " items (" + items.GetChild(0).name + "...)");

Console.WriteLine("Tap DressButton");
grid.OnClickGridSideItem("DressButton");
// Carries out the work due now, such as zero-delay Destroys, so the count below sees the rebuilt
// grid.
Engine.Run(0);
Console.WriteLine("Grid: " + items.childCount + " dresses, cells " + grid.GetComponent<GridLayoutGroup>().cellSize + ", content " + grid.GetComponent<RectTransform>().sizeDelta);
foreach (int index in new[] { 3, 5 })
{
	Console.WriteLine("Tap dress " + index);
	items.GetChild(index).GetComponent<Button>().onClick.Invoke();
}
Console.WriteLine("Outfit now (saved): " + outfit());
Console.WriteLine("Sounds: " + Names(SoundController.SharedController().GetComponent<AudioSource>().played));
Console.WriteLine("Ad requests: " + Names(SDKManager.GetInstance().requests));

Console.WriteLine("Sketch picker: click sketch 2");
SelectionsScreen picker = Scenes.SketchPicker();
Engine.Run(0);
picker.sketchButtons[2].onClick.Invoke();
Console.WriteLine("Level loaded: " + Application.loadedLevel + ", sketch " + SelectionsScreen.selectedTexture);

Console.WriteLine("Painting: brush toggle, size, Save");
ixbeZa.ToggleBrushModeUI brush = Scenes.Painting();
Engine.Run(0);
brush.GetComponent<Toggle>().isOn = true;
brush.OnClickSize();
ixbeZa.MobilePaint paint = brush.mobilePaint;
Console.WriteLine("Brush: " + paint.drawMode + ", colour " + paint.paintColor + ", size " + paint.brushSize);
brush.paintController.OnClickSave();
Console.WriteLine("Ad requests: " + Names(SDKManager.GetInstance().requests));
