using UnityEngine;

namespace NAB
{
    /// <summary>
    /// The painting screen's button clips.
    /// </summary>
    public class Sounds : ScriptableObject
    {
        public AudioClip helpSound, buttonSound, saveSound, colourPickingSound, eraserSound, clearSound, brushSound, quackQuackSound;
    }
}
