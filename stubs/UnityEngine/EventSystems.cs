// Stand-in for Unity's UnityEngine.EventSystems (named by FarmCameraMove's UI hit test, which nothing calls), and the
// namespaces DG.Tweening and UnityEngine.UDP.Common that the game only names in using lines (each holds one internal
// marker type, since a namespace with no type does not reach the game's assembly).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        /// <summary>No UI is drawn here, so nothing is hit.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { }
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}

namespace DG.Tweening { internal static class Marker { } }

namespace UnityEngine.UDP.Common { internal static class Marker { } }
