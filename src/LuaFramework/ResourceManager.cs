/*
 * Loads an asset from a bundle, opening each bundle file once and caching it by file name. The
 * copy in Util.DataPath takes precedence over the one in the streaming assets. Initialize empties
 * the cache.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Loads assets from bundles: the copy under DataPath where there is one, else the streaming assets.
    /// </summary>
    public class ResourceManager : Manager
    {
        private readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        public void Initialize()
        {
            bundles.Clear();
        }

        public T LoadAsset<T>(string abname, string assetname) where T : UnityEngine.Object
        {
            // Example: "hint" becomes "hint.unity3d", so both spellings share one cache entry.
            if (!Path.HasExtension(abname)) abname += ".unity3d";
            AssetBundle bundle;
            if (!bundles.TryGetValue(abname, out bundle))
            {
                string path = Util.DataPath + abname;
                if (!File.Exists(path)) path = Path.Combine(Application.streamingAssetsPath, abname);
                bundle = AssetBundle.LoadFromFile(path);
                // A failed load is not cached, so the next request tries the file again.
                if (bundle == null)
                {
                    Util.LogError("ResourceManager: no bundle " + abname);
                    return null;
                }
                bundles[abname] = bundle;
            }
            return bundle.LoadAsset<T>(assetname);
        }
    }
}
