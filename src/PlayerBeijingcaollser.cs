/*
 * Sets this camera's background colour and clear mode in Awake from the active scene's name, so
 * each map gets its own backdrop before the first frame. Names are compared exactly and
 * case-sensitively, and scenes not listed keep the camera's own settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerBeijingcaollser : MonoBehaviour {
    private Camera cam;

	// Use this for initialization
	void Awake () {
        cam = GetComponent<Camera>();
        if(SceneManager.GetActiveScene().name.Equals("haungtu"))
        {
            // Colours are written as 0–255 channel values divided by 255 into Unity's 0–1 range.
            cam.backgroundColor = new Color(239 / 255f, 158 / 255f, 102 / 255f, 1);
            cam.clearFlags = CameraClearFlags.SolidColor;
        }
        else if (SceneManager.GetActiveScene().name.Equals("Space") || SceneManager.GetActiveScene().name.Equals("GameTutorial")|| SceneManager.GetActiveScene().name.Equals("Online"))
        {
            cam.backgroundColor = new Color(40 / 255f, 0 / 255f, 90 / 255f, 1);
            // These scenes clear to the skybox rather than to the solid colour set above.
            cam.clearFlags =  CameraClearFlags.Skybox;
        }
        else if (SceneManager.GetActiveScene().name.Equals("bingchuan") || SceneManager.GetActiveScene().name.Equals("Online2"))
        {
            // bingchuan, Online2 and bingshan share this colour; shidi and Online3 share another.
            cam.backgroundColor = new Color(185 / 255f, 212 / 255f, 227 / 255f, 1);
            cam.clearFlags = CameraClearFlags.SolidColor;
        }
        else if (SceneManager.GetActiveScene().name.Equals("bingshan"))
        {
            cam.backgroundColor = new Color(185 / 255f, 212 / 255f, 227 / 255f, 1);
            cam.clearFlags = CameraClearFlags.SolidColor;
        }
        else if (SceneManager.GetActiveScene().name.Equals("shamo"))
        {
            cam.backgroundColor = new Color(219 / 255f, 198 / 255f, 108 / 255f, 1);
            cam.clearFlags = CameraClearFlags.SolidColor;
        }
        else if (SceneManager.GetActiveScene().name.Equals("shidi") || SceneManager.GetActiveScene().name.Equals("Online3"))
        {
            cam.backgroundColor = new Color(180 / 255f, 233 / 255f, 209 / 255f, 1);
            cam.clearFlags = CameraClearFlags.SolidColor;
        }
    }

    void Start () {

    }

    // Update is called once per frame
    void Update () {
		
	}
}
