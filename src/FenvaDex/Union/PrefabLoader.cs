using UnityEngine;

namespace FenvaDex.Union
{
    public static class PrefabLoader
    {
        /// <summary>
        /// The function-test desk-top canvas, from Resources.
        /// </summary>
        public static GameObject LoadMainDeskTopPrefab()
        {
            return Resources.Load<GameObject>("FunctionTest/MainDeskTop");
        }
    }
}
