/*
 * Builds in code the objects that the scenes and bundle prefabs provide. Register sets the asset
 * folders and maps each scene name, and each bundle and asset pair, to a builder run when it is
 * loaded. Add is the shared helper that makes a named UI child and returns its component. The
 * login canvas, socket panel and loading builders wire those children into the inspector fields of
 * GameStartUp, WarnShowSocketPanel and LoadingPanel, leaving some inactive so they start hidden.
 * The maps builder sets up two cameras, the camera mover's zoom limits and margins, and five 2D
 * box colliders on the CollisionBody layer.
 */
using System.Collections.Generic;
using FairyGUI;
using LuaFramework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace StartUp
{
    /// <summary>
    /// What the Unity editor would hold: the scenes StartUp, Loading and maps, and the prefabs of the bundles
    /// startup.unity3d and hint, each with just the objects that the code looks up or that its inspector fields name.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Registers the scenes and bundles and points the streaming assets and persistent data at these folders.
        /// </summary>
        public static void Register(string streamingAssets, string persistentData)
        {
            // The folders are set before anything loads, so Util.DataPath becomes persistentData +
            // "/farm/" and bundle lookups fall back to this streaming assets folder.
            Application.streamingAssetsPath = streamingAssets;
            Application.persistentDataPath = persistentData;
            // The StartUp scene holds only an object named "Global" carrying a Global component.
            SceneManager.Register("StartUp", () => new GameObject("Global").AddComponent<Global>());
            SceneManager.Register("Loading", BuildLoading);
            SceneManager.Register("maps", BuildMaps);
            AssetBundle.Register("startup.unity3d", "Canvas", BuildLoginCanvas);
            AssetBundle.Register("hint.unity3d", "showSocketMsgPanel", BuildSocketPanel);
            AssetBundle.Register("hint.unity3d", "socketItemMsg", root =>
            {
                root.AddComponent<RectTransform>();
                root.AddComponent<Text>();
            });
        }

        /// <summary>
        /// A child object with a RectTransform and, unless T is the transform itself, a T.
        /// </summary>
        public static T Add<T>(Transform parent, string name, bool active = true) where T : Component
        {
            GameObject go = new GameObject(name);
            // The RectTransform goes on first, so for T = RectTransform or T = Transform,
            // GetComponent finds it and nothing more is added; that is why both Add<RectTransform>
            // and Add<Transform> work.
            go.AddComponent<RectTransform>();
            go.transform.SetParent(parent);
            // With active false the child and everything later parented under it start hidden
            // until some code activates them.
            go.SetActive(active);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        private static void BuildLoginCanvas(GameObject root)
        {
            Transform canvas = root.AddComponent<RectTransform>();
            // The component's inspector fields are filled below with the children they name.
            GameStartUp login = root.AddComponent<GameStartUp>();
            Transform panel = Add<RectTransform>(canvas, "LoadingPanel");
            login.LoginObj = Add<RectTransform>(panel, "LoginObj").gameObject;
            // The login buttons sit under LoginObj, so deactivating LoginObj hides them together;
            // SignWithApple is nested under GuestBtn.
            login.WXLogin = Add<Button>(login.LoginObj.transform, "WXLogin");
            login.GuestBtn = Add<Button>(login.LoginObj.transform, "GuestBtn");
            Add<Button>(login.GuestBtn.transform, "SignWithApple");
            login.CenterGroup = Add<RectTransform>(panel, "CenterGroup", false).gameObject;
            login.Logo = Add<RectTransform>(panel, "Logo", false).gameObject;
            login.TipLogin = Add<Text>(panel, "TipLogin");
            // HnitMsg lives inside an inactive HnitPanel, so the text exists but is not shown
            // until the panel is activated.
            login.HnitMsg = Add<Text>(Add<RectTransform>(panel, "HnitPanel", false), "HnitMsg");
            login.NoticeBtn = Add<Button>(panel, "NoticeBtn");
            login.NoticePanel = Add<RectTransform>(panel, "NoticePanel", false);
            login.NoticeCloseBtn = Add<Button>(login.NoticePanel, "NoticeCloseBtn");
            login.NickNameInput = Add<InputField>(panel, "NickNameInput", false);
            login.forceServerInput = Add<InputField>(panel, "forceServerInput", false);
            login.SliderObj = Add<Slider>(panel, "SliderObj").gameObject;
            login.Hint = Add<Text>(login.SliderObj.transform, "Hint");
            login.ToggleGuide = Add<Toggle>(panel, "ToggleGuide", false);
            login.BanHao = Add<Text>(panel, "BanHao");
            login.Cur_msg = Add<Text>(panel, "Cur_msg");
            login.warnMsgText = Add<Text>(panel, "warnMsgText");
            login.AboutUserPanel = Add<RectTransform>(panel, "AboutUserPanel");
            login.btnUseragreement = Add<Button>(login.AboutUserPanel, "btnUseragreement");
            login.btnPrivacypolicy = Add<Button>(login.AboutUserPanel, "btnPrivacypolicy");
            login.btnRefuse = Add<Button>(login.AboutUserPanel, "btnRefuse");
            login.btnAgree = Add<Button>(login.AboutUserPanel, "btnAgree");
            // TipPanel hangs from the canvas, not from LoadingPanel, so hiding the loading panel
            // leaves tips visible.
            login.TipPanel = Add<RectTransform>(canvas, "TipPanel");
            login.TipTitle = Add<Text>(login.TipPanel, "TipTitle");
            login.TipTip = Add<Text>(login.TipPanel, "TipTip");
            login.TipCancel = Add<Button>(login.TipPanel, "TipCancel");
            login.TipLink = Add<Button>(login.TipPanel, "TipLink");
            login.TipOk = Add<Button>(login.TipPanel, "TipOk");
            Transform versionGroup = Add<RectTransform>(panel, "VersionGroup");
            Image setVersion = Add<Image>(versionGroup, "setVersion");
            Add<Text>(setVersion.transform, "VersionText");
            Add<Text>(versionGroup, "Text2");
            // setVersion is a non-public instance field of GameStartUp, so it is set by
            // reflection; if that field is renamed, GetField returns null and this line throws.
            typeof(GameStartUp).GetField("setVersion", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(login, setVersion);
            // The spine starts on the "idle1" animation and is handed to the
            // GameLoadSpineAnimation on the same object.
            SkeletonAnimation spine = Add<SkeletonAnimation>(panel, "LoadingSpine");
            spine.AnimationName = "idle1";
            spine.gameObject.AddComponent<GameLoadSpineAnimation>().loadanimation = spine;
        }

        private static void BuildSocketPanel(GameObject root)
        {
            Transform panel = root.AddComponent<RectTransform>();
            WarnShowSocketPanel socketPanel = root.AddComponent<WarnShowSocketPanel>();
            // Code that reads the list by index sees SocketState, Heartbeat and Delayed in this
            // order.
            socketPanel.showTextList = new List<Text> { Add<Text>(panel, "SocketState"), Add<Text>(panel, "Heartbeat"), Add<Text>(panel, "Delayed") };
            // scroll starts inactive, and items, its child, is hidden with it.
            socketPanel.scroll_go = Add<RectTransform>(panel, "scroll", false).gameObject;
            socketPanel.items_parent_go = Add<RectTransform>(socketPanel.scroll_go.transform, "items").gameObject;
        }

        private static void BuildLoading()
        {
            // The Loading scene is one root canvas whose children are wired into LoadingPanel.
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<RectTransform>();
            LoadingPanel loading = canvas.AddComponent<LoadingPanel>();
            loading.loadingSlider = Add<Image>(canvas.transform, "loadingSlider");
            loading.loadingSlider.GetComponent<RectTransform>().sizeDelta = new Vector2(500, 30);
            loading.loadingCow = Add<RectTransform>(canvas.transform, "loadingCow").gameObject;
            loading.loadingCow.GetComponent<RectTransform>().sizeDelta = new Vector2(80, 80);
            loading.newSliderImage = Add<RectTransform>(canvas.transform, "newSliderImage");
            loading.newSliderImage.sizeDelta = new Vector2(26, 30);
            loading.TipLogin = Add<Text>(canvas.transform, "TipLogin");
            loading.Cur_msg = Add<Text>(canvas.transform, "Cur_msg");
        }

        /// <summary>
        /// The farm map: the main camera between the margins (-20, 12) and (20, -12), buildings and lands.
        /// </summary>
        private static void BuildMaps()
        {
            // Two cameras are created, but only the second carries the "MainCamera" tag.
            GameObject stageCamera = new GameObject("Stage Camera");
            stageCamera.AddComponent<Camera>();
            GameObject mainCamera = new GameObject("Main Camera");
            mainCamera.tag = "MainCamera";
            // The main camera starts 10 units in front of the z = 0 plane where the colliders sit.
            mainCamera.transform.position = new Vector3(0, 0, -10);
            mainCamera.AddComponent<Camera>().orthographicSize = 5;
            FarmCameraMove cameraMove = mainCamera.AddComponent<FarmCameraMove>();
            cameraMove.scale_min_z = 3;
            cameraMove.scale_max_z = 8;
            Transform margins = new GameObject("margins").transform;
            // Index 0 is leftup at (-20, 12) and index 1 is rightdown at (20, -12); positions are
            // set after creation because Add only sets the parent.
            cameraMove.rect_margin_list = new List<Transform> { Add<Transform>(margins, "leftup"), Add<Transform>(margins, "rightdown") };
            cameraMove.rect_margin_list[0].position = new Vector3(-20, 12, 0);
            cameraMove.rect_margin_list[1].position = new Vector3(20, -12, 0);
            // Four colliders sit at the root, while the mill's collider is a child named "b_click"
            // under a "1002_mill" object.
            Collider(null, "1001_house", new Vector3(4, 2, 0));
            Collider(new GameObject("1002_mill").transform, "b_click", new Vector3(-4, 2, 0));
            Collider(null, "11_land_1", new Vector3(-2, -2, 0));
            Collider(null, "12_land_2", new Vector3(0, -2, 0));
            Collider(null, "13_land_0", new Vector3(2, -2, 0));
        }

        private static void Collider(Transform parent, string name, Vector3 position)
        {
            GameObject go = new GameObject(name);
            // A null parent leaves the object at the root; the position is set after parenting, so
            // it is a world position either way.
            go.transform.SetParent(parent);
            go.transform.position = position;
            go.layer = LayerMask.NameToLayer("CollisionBody");
            // Each collider is 2 by 2 units, so the three lands at x = -2, 0 and 2 cover x from -3
            // to 3 without gaps.
            go.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        }
    }
}
