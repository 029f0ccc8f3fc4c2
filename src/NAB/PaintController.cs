/*
 * Handles the painting screen's buttons. Each handler plays a matching clip from soundsData on
 * this GameObject's AudioSource, and a few also change scene, request an ad or save a screen
 * capture. Start must run before any handler, since it fetches the AudioSource they all use.
 */
using UnityEngine;
using ixbeZa;

namespace NAB
{
    public class PaintController : MonoBehaviour
    {
        public int mainMenuLevelIndex;
        public Sounds soundsData;
        public ixbeZa.MobilePaint mobilePaint;
        private AudioSource mAudioSource;

        public CaptureAndSave captureAndSave;

        void Start()
        {
            mAudioSource = GetComponent<AudioSource>();
            mAudioSource.mute = !SoundController.SharedController().isMute;
        }


        void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        public void OnClickHelp()
        {
            mAudioSource.PlayOneShot(soundsData.helpSound);
        }

        public void OnClickHome()
        {
            // When muted, the home scene loads at once. Otherwise the button clip plays and the
            // load waits for the clip's length so it is heard in full, and LoadHomeLevel is found
            // by its name as a string.
            if (mAudioSource.mute)
            {
                Application.LoadLevel(mainMenuLevelIndex);
            }
            else
            {
                mAudioSource.PlayOneShot(soundsData.buttonSound);
                Invoke("LoadHomeLevel", soundsData.buttonSound.length);
            }
        }

        public void OnClickLevel()
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B2);
            Application.LoadLevel(3);
        }

        void LoadHomeLevel()
        {
            Application.LoadLevel(mainMenuLevelIndex);
        }

        public void OnClickSave()
        {
            mAudioSource.PlayOneShot(soundsData.saveSound);
            // Passes 0, 20% of the screen height, the full width and 75% of the height, each cast
            // to int; on a 1000-pixel-tall screen that is 200 and 750.
            captureAndSave.CaptureAndSaveToAlbum(0, (int)(Screen.height * 0.2f), Screen.width, (int)(Screen.height*0.75f));
        }

        public void OnClickColor()
        {
            mAudioSource.PlayOneShot(soundsData.colourPickingSound);
        }

        public void OnClickEraser()
        {
            mAudioSource.PlayOneShot(soundsData.eraserSound);
        }

        public void PlayShapeAndFillSound(bool isOn)
        {
            // Plays the button clip only when the toggle turns on, so switching off is silent.
            if (isOn)
            {
                mAudioSource.PlayOneShot(soundsData.buttonSound);
            }
        }

        public void OnClickClearAll()
        {
            mAudioSource.PlayOneShot(soundsData.clearSound);
        }

        public void OnClickBrush()
        {
            mAudioSource.PlayOneShot(soundsData.brushSound);
        }

        public void OnClickUndo()
        {
            mAudioSource.PlayOneShot(soundsData.quackQuackSound);
        }

    } 
}
