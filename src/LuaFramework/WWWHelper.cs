using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Runs coroutines that must outlive the scene, on an object kept across scene loads.
    /// </summary>
    public class WWWHelper : MonoBehaviour
    {
        private static WWWHelper instance;

        public static WWWHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("WWWHelper");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<WWWHelper>();
                }
                return instance;
            }
        }
    }
}
