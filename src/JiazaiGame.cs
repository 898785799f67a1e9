/*
 * Forces the main camera to a 9:16 aspect at start and can slide a loading bar between two marker
 * objects while showing a rounded-up percentage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class JiazaiGame : MonoBehaviour
{
   
 
    public Camera mainCamera;
    public GameObject dutiao;//滚动条自己
    public GameObject qiwz;//滚动条开始位置
    public GameObject zzwz;//滚动条最终的位置
    public Text shuzi;

    void Start()
    {
        mainCamera = Camera.main;
        mainCamera.aspect = 9.0f / 16.0f;
    }
    void Update()
    {
   

    }
    /// <summary>
    /// t is a percentage from 0 to 100: at 50 the bar sits halfway between qiwz and zzwz on x,
    /// keeps its own y and z, and the text reads 50%.
    /// </summary>
    void SetLoadingPercentage(float t)
    {
        if (t == 0)
        {
            dutiao.transform.position = qiwz.transform.position;
        }
        dutiao.transform.position = new Vector3(qiwz.transform.position.x + t * ((zzwz.transform.position.x - qiwz.transform.position.x) / 100), dutiao.transform.position.y, dutiao.transform.position.z);
        shuzi.text = Mathf.CeilToInt(t) + "%";
    }
}
