using UnityEngine;

/// <summary>
/// The main menu, a sibling of the game screens under the Canvas.
/// </summary>
public class ModeSelectionScreen : MonoBehaviour {

	public void ShowMyself () {
		gameObject.SetActive(true);
		transform.SetAsLastSibling();
	}
}
