/*
 * On Awake, loads the main desktop prefab, creates it, points its Canvas at the assigned camera,
 * and keeps it across scene loads.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class GameEnter : MonoBehaviour
    {
        [Header("摄像机")] [SerializeField] private Camera _camera;

        private void Awake()
        {
            GameObject go = PrefabLoader.LoadMainDeskTopPrefab();
            var target = Instantiate(go).transform;
            target.GetComponent<Canvas>().worldCamera = _camera;
            DontDestroyOnLoad(target.gameObject);
        }
    }
}
