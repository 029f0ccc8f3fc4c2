/*
 * Drives the brush, eraser, fill/shape and size buttons by setting MobilePaint's mode, colour and
 * brush size, and asks PaintController for the matching sound. The brush, eraser and fill/shape
 * handlers also request an ad. The size image is shown for a while and then hidden by a delayed
 * DisableSizesImage call.
 */
using UnityEngine;
using UnityEngine.UI;
using ixbeZa;

namespace ixbeZa
{

	public class ToggleBrushModeUI : MonoBehaviour
	{
		public Image sizesImage;
		public Sprite[] sprites;

		int currentSprite=1;

		public MobilePaint mobilePaint;
		public NAB.PaintController paintController;
		void Start()
		{
			if (mobilePaint==null) Debug.LogError("No MobilePaint assigned at "+transform.name); 
			// The toggle's new value is ignored here; SetMode reads isOn itself, so turning the
			// toggle off changes nothing.
			GetComponent<Toggle>().onValueChanged.AddListener((a)=>
				{
					SetMode();
				});
		}

		// use toggle to change brush mode
		public void SetMode()
		{
			SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B2);

			if (GetComponent<Toggle>().isOn)
			{
				sizesImage.gameObject.SetActive(true);
				Invoke("DisableSizesImage", 5.0f);
				mobilePaint.SetDrawModeBrush();
				paintController.OnClickBrush();
				
				if (mobilePaint.paintColor==Color.white) mobilePaint.paintColor =  Color.red;
			}
		}

		public void OnClickEraser()
		{
			SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B2);

			mobilePaint.SetDrawModeBrush();
			mobilePaint.paintColor = mobilePaint.clearColor;
			paintController.OnClickEraser();
		}

		public void OnClickFillAndShape(bool isOn)
		{
			SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B2);

			 if (isOn && mobilePaint.paintColor == Color.white) mobilePaint.paintColor =  Color.red;
		}

		public void OnClickSize()
		{
			paintController.PlayShapeAndFillSound(true);
			currentSprite++;
			// sprites must not be empty, since the index wraps modulo its length. Starting from 1,
			// with three sprites the first click selects index 2 and size 25, the next wraps to 0
			// for size 5, then 1 gives 15.
			currentSprite%=sprites.Length;
			sizesImage.sprite=sprites[currentSprite];
			if (currentSprite==0) mobilePaint.brushSize=5;
			else if (currentSprite==1) mobilePaint.brushSize=15;
			else mobilePaint.brushSize=25;

			// Cancelling first drops any pending five-second hide from SetMode, so the image
			// disappears 0.15 s after the last size click.
			CancelInvoke("DisableSizesImage");
			Invoke("DisableSizesImage", 0.15f);
		}

		void DisableSizesImage()
		{
			sizesImage.gameObject.SetActive(false);
		}
	}

}
