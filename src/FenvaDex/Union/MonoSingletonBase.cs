/*
 * Gives each MonoBehaviour type T a single shared component. Every read of Instance looks up the
 * GameObject named GameManager, creating a persistent one if none exists. It then returns T's
 * component there, adding one if it is missing. All types that use this base share that one host
 * object.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Mono Singleton base class
    /// </summary>
    /// <typeparam name="T"> Singleton class type</typeparam>
    public class MonoSingletonBase<T> : MonoBehaviour where T :MonoBehaviour
    {
        private const string GameManagerName = "GameManager";

        private static T _instance;

        public static T Instance
        {
            get
            {
                // The lookup by name runs on every access, and _instance is overwritten each time
                // rather than reused.
                var gameObject = GameObject.Find(GameManagerName);
                if (gameObject == null)
                {
                     gameObject = new GameObject(GameManagerName);
                    // Only an object created here is marked to survive scene loads. A GameManager
                    // object that already exists in a scene is left as it is.
                    DontDestroyOnLoad(gameObject);
                }
                _instance = gameObject.GetComponent<T> ();
                if (_instance == null)
                {
                    _instance = gameObject.AddComponent<T>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Only T's component is destroyed and the host object stays. The next read of Instance
        /// adds a fresh component.
        /// </summary>
        protected void RemoveInstance()
        {
            var gameObject = GameObject.Find(GameManagerName);
            if (gameObject != null)
            {
                var comp=gameObject.GetComponent<T> ();
                if (comp != null)
                {
                    Destroy(comp);
                }
                
            } 
        }
    }
}
