using UnityEngine;

public class MenuSound : MonoBehaviour {


    public AudioClip[] audioClip;
    private AudioSource audioSource;



    private static MenuSound instance;
    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(this);//设置为不可销毁对象
        instance = this;
        this.audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void PlaySound(int i)
    {
        // Stopping first makes the new clip play from the beginning. i must be a valid audioClip
        // index.
        this.audioSource.Stop();
        //播放目标音效
        this.audioSource.clip = audioClip[i];
        this.audioSource.Play();
    }
}
