using UnityEngine;

/// <summary>
/// One grid cell; its prefab has an Image, a Button and a child "lock".
/// </summary>
public class DressUpItem : MonoBehaviour {

	public int itemIndex;

	public Constants.DressUpItemType itemType;

	public bool isLocked;
}
