/*
 * Background music player kept across scene loads; Start stops playback. Bofangbeijing plays
 * beijing1 for 0, beijing2 for 1, stops for 2 and ignores other values.
 */
using UnityEngine;

public class Musicjiaoben : MonoBehaviour
{
    public AudioSource audios;
    public AudioClip beijing1;
    public AudioClip beijing2;
    // Use this for initialization
    void Start()
    {
        Bofangbeijing(2);

        DontDestroyOnLoad(gameObject);

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Bofangbeijing(int qiehuan)
    {
        switch (qiehuan)
        {
            case 0:
                // Assigning the clip and calling Play restarts from the beginning even if that
                // clip was already playing.
                audios.clip = beijing1;
                audios.Play();
               
                break;
            case 1:
                audios.clip = beijing2;
                audios.Play();
               
                break;
            case 2:
                audios.Stop();
              
                break;
        }

    }
}
