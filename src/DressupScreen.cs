/*
 * Runs one dress-up panel: it is created from a Resources prefab under the Canvas, its tweens play
 * one after another, and button animators start after the last one. Its buttons either destroy the
 * panel two seconds later and hand off to another screen, or load another scene.
 */
using UnityEngine;

public class DressupScreen : MonoBehaviour {

	public UITweener[ ] tweenAnimations;

	private ModeSelectionScreen modeSelectionScreen;

	public Character character;

	public GameObject paintingButton;

	void Start () {
		// The field stays unset if no sibling has this name, and OnClickHome then has no screen to
		// show.
		Transform modeSelectionScreenTransform = transform.parent.Find("ModeSelectionScreen");
		if(modeSelectionScreenTransform){
			modeSelectionScreen = modeSelectionScreenTransform.GetComponent<ModeSelectionScreen>();
		}
		else{
			print("Can't find Main Menu");
		}
		// The painting button appears ten seconds after Start, whether or not the tweens have
		// finished.
		Invoke("ShowPaintingButton", 10);
	}

	void OnEnable () {
	
	}

	void OnDisable () {

	}

	void ShowPaintingButton(){
		paintingButton.SetActive(true);
	}

	public void OnClickPainting(){
		// Loads the scene at build index 2.
		Application.LoadLevel(2);
	}

	public static DressupScreen InstantiateMyself(){
		DressupScreen dressupScreenPrefab = Resources.Load<DressupScreen>("DressUpScreen");
		DressupScreen dressupScreen = Instantiate(dressupScreenPrefab);
		RectTransform rectTransform = dressupScreen.GetComponent<RectTransform>();
		rectTransform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
		rectTransform.localScale = Vector3.one;
		// The panel starts 1500 units to the right, so the tweens can move it into view.
		rectTransform.anchoredPosition = new Vector2(1500, 0);
		dressupScreen.ShowMyself();
		return dressupScreen;
	}

	public void ShowMyself(){
		// Puts the panel last among its siblings so it draws on top.
		transform.SetAsLastSibling();
		float delay = 1;
		float waitTime = 0.3f;
		// Start times are staggered by 0.3 s. With three tweens, they start at 1, 1.3 and 1.6 s.
		foreach(UITweener tween in tweenAnimations){
			tween.delay = delay;
			tween.duration = 0.35f;
			tween.ResetAndPlayForward();
			delay += waitTime;
		}
		// This fires when the final delay is reached (1.9 s with three tweens), which is when the
		// last tween starts, not when it finishes.
		Invoke("TurnOnButtonAnimations", delay);
	}

	public void HideMyself(){
		// The two-second wait leaves time for any exit animation before the object is removed.
		Destroy(gameObject, 2);
	}

	public void OnClickHome(){
		HideMyself();
		modeSelectionScreen.ShowMyself();
	}

	public void OnClickMoveForward(){
		HideMyself();
		DishWashingScreen.InstantiateMyself();
	}

	public void OnClickReplay(){
		character.Show();
	}

	public void TurnOnButtonAnimations(){
		foreach(UITweener tween in tweenAnimations){
			Animator animator = tween.GetComponent<Animator>();
			if(animator){
				animator.enabled = true;
			}
		}
	}

	void TurnOffButtonAnimations(){
		foreach(UITweener tween in tweenAnimations){
			Animator animator = tween.GetComponent<Animator>();
			if(animator){
				animator.enabled = false;
			}
		}
	}

	public void Select()
	{
		SDKManager.GetInstance().AdShowRequest_Unity(AdMediationSystemEnum.AdMediationSystemEnumUnity, AdPlacement.AD_PLACEMENT_INTER_5TH_GRADE_STARTUP, string.Empty);
		HideMyself();
	}
}
