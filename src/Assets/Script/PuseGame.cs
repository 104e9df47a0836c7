/*
 * On click, calls PuseGame on the MainUi component that Start found on the main camera.
 */
using UnityEngine;

public class PuseGame : MonoBehaviour {
    MainUi ui;
	// Use this for initialization
	void Start () {
        ui = Camera.mainCamera.GetComponent<MainUi>();
	}

    void OnClick()
    {
        ui.PuseGame();
    }
}
