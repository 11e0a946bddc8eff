// Stand-in for Unity's AudioSource, Camera (orthographic), Physics2D with BoxCollider2D, LayerMask, Texture2D
// (it keeps the bytes it came from; no image codec) and AssetBundle (its assets are recipes the host registered).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The camera of the first active object tagged "MainCamera".</summary>
        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 p = transform.position;
            return new Vector3((world.x - p.x) / (orthographicSize * aspect) * (Screen.width / 2f) + Screen.width / 2f,
                (world.y - p.y) / orthographicSize * (Screen.height / 2f) + Screen.height / 2f, world.z - p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (screen.x - Screen.width / 2f) / (Screen.width / 2f) * orthographicSize * aspect,
                p.y + (screen.y - Screen.height / 2f) / (Screen.height / 2f) * orthographicSize, p.z + screen.z);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        /// <summary>At distance 0: the box colliders that hold the point, on a layer of the mask.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // Unity casts along direction up to distance and returns the nearest hits first, but
            // here direction and distance are ignored and only the origin point is tested. Boxes
            // are matched unrotated and unscaled, and hits come in the order of Engine.objects.
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is BoxCollider2D box) || !box.enabled) continue;
                    Vector3 centre = go.transform.position + (Vector3)box.offset;
                    if (Math.Abs(origin.x - centre.x) <= box.size.x / 2 && Math.Abs(origin.y - centre.y) <= box.size.y / 2)
                        hits.Add(new RaycastHit2D { collider = box });
                }
            }
            return hits.ToArray();
        }
    }

    public struct LayerMask
    {
        private static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// <summary>Unity's built-in layers keep their numbers; other names are numbered on first use.</summary>
        public static int NameToLayer(string layerName)
        {
            // Unity returns -1 for a name that no layer has, but here such a name gets a new
            // number instead.
            int index = names.IndexOf(layerName);
            if (index >= 0) return index;
            names.Add(layerName);
            return names.Count - 1;
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        internal byte[] bytes = new byte[0];
        public Texture2D(int width, int height) { }
        /// <summary>Keeps the bytes (no decoding).</summary>
        public bool LoadImage(byte[] data)
        {
            // Any bytes count as success here, whereas Unity's LoadImage returns false for data
            // that is not a PNG or JPG image.
            bytes = data;
            return true;
        }
        public byte[] EncodeToJPG() => bytes;
    }

    public class AssetBundle : Object
    {
        private static readonly Dictionary<string, Dictionary<string, GameObject>> bundles = new Dictionary<string, Dictionary<string, GameObject>>();
        private string file;

        /// <summary>The stand-in's own: the host registers a prefab's recipe under a bundle's file name.</summary>
        public static void Register(string bundleFile, string assetName, Action<GameObject> recipe)
        {
            if (!bundles.ContainsKey(bundleFile)) bundles[bundleFile] = new Dictionary<string, GameObject>();
            bundles[bundleFile][assetName] = new GameObject(assetName, recipe);
        }

        /// <summary>Null for a missing file.</summary>
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { file = Path.GetFileName(path) } : null;

        public T LoadAsset<T>(string assetName) where T : Object =>
            bundles.TryGetValue(file, out var assets) && assets.TryGetValue(assetName, out GameObject prefab) ? prefab as T : null;
    }
}
