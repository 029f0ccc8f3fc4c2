/*
 * Unity component holding one private method that takes a path string.
 */
using UnityEngine;

public class RefreshGalleryWrapper : MonoBehaviour {
    private void RefreshGallery(string path) {
    }
}
