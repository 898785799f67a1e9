/*
 * Loads the scene named in the LevelNameScene PlayerPrefs entry in the background and holds
 * activation until the fill image reaches full, while zhongxin spins 10 degrees per second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScrpts : MonoBehaviour
{

    public Image jindu;
    public Image zhongxin;

    public string scene;
    void Start()
    {

        scene = PlayerPrefs.GetString("LevelNameScene");

        StartCoroutine(Jiazayibu(scene));
    }
    void Update()
    {
        zhongxin.transform.Rotate(0, 0, Time.deltaTime * 10);
    }
    IEnumerator Jiazayibu(string scene)
    {
        int displayProgress = 0;
        int toProgress = 0;

        AsyncOperation async = SceneManager.LoadSceneAsync(scene);
        // While activation is held, Unity stops progress at 0.9, so the first loop waits for 0.9
        // rather than 1.
        async.allowSceneActivation = false;
        while (async.progress < 0.9f)
        {
            toProgress = (int)(async.progress * 100);

            SetLoadingPercentage(displayProgress);

            yield return new WaitForEndOfFrame();
        }
        toProgress = 100;
        // The bar then rises one percent per frame, so activation comes after 100 frames.
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            SetLoadingPercentage(displayProgress);
            yield return new WaitForEndOfFrame();
        }

        async.allowSceneActivation = true;

        Debug.Log("Loading complete");
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Destroy(this);
    }

    /// <summary>
    /// Converts a 0 to 100 percentage into the image's 0 to 1 fill, so 45 gives 0.45.
    /// </summary>
    private void SetLoadingPercentage(float t)
    {
        jindu.fillAmount = t * 0.01f;
    }

}
