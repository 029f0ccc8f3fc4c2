using UnityEngine;

/// <summary>
/// The next game's screen. Only its placing is here; the dish-washing game is not in these files.
/// </summary>
public class DishWashingScreen : MonoBehaviour {

	/// <summary>
	/// Needs a Resources prefab named "DishWashingScreen" and an object tagged "Canvas".
	/// </summary>
	public static DishWashingScreen InstantiateMyself () {
		DishWashingScreen dishWashingScreen = Instantiate(Resources.Load<DishWashingScreen>("DishWashingScreen"));
		RectTransform rectTransform = dishWashingScreen.GetComponent<RectTransform>();
		rectTransform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
		rectTransform.localScale = Vector3.one;
		rectTransform.SetAsLastSibling();
		return dishWashingScreen;
	}
}
