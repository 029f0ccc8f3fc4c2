/*
 * Dresses a character in five Images and records what is put on. Start shows the outfit by
 * indexing GridManager's sprite arrays with DataManager's saved indices. changeDressUpItem copies
 * a tapped item's sprite onto the Image for its type, stores the item's index and saves. Both read
 * the two singletons, so GridManager and DataManager must be set up before either runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dressed character, one image per item type. It shows the outfit saved in DataManager and saves
/// each item put on.
/// </summary>
public class Character : MonoBehaviour {

	public Image dress, shoes, eyes, hairs, glasses;

	void Start () {
		Show();
	}

	public void Show () {
		GridManager grid = GridManager.Instance;
		DataManager data = DataManager.Instance;
		// A saved index past the end of a sprite array throws here.
		dress.sprite = grid.dresses[data.dress];
		shoes.sprite = grid.shoes[data.shoes];
		eyes.sprite = grid.eyes[data.eyes];
		hairs.sprite = grid.hairs[data.hairs];
		glasses.sprite = grid.glasses[data.glasses];
	}

	public void changeDressUpItem (DressUpItem item) {
		Sprite sprite = item.GetComponent<Image>().sprite;
		DataManager data = DataManager.Instance;
		switch (item.itemType) {
		case Constants.DressUpItemType.DRESS:
			dress.sprite = sprite;
			data.dress = item.itemIndex;
			break;
		case Constants.DressUpItemType.SHOES:
			shoes.sprite = sprite;
			data.shoes = item.itemIndex;
			break;
		case Constants.DressUpItemType.EYES:
			eyes.sprite = sprite;
			data.eyes = item.itemIndex;
			break;
		case Constants.DressUpItemType.HAIRS:
			hairs.sprite = sprite;
			data.hairs = item.itemIndex;
			break;
		case Constants.DressUpItemType.GLASSES:
			glasses.sprite = sprite;
			data.glasses = item.itemIndex;
			break;
		}
		// Saves even when the item type matches no case.
		data.Save();
	}
}
