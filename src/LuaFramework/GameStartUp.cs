/*
 * Runs the startup and login screen. Other code reaches it through the static Instance, and it
 * talks to the Lua "Game" script through Util.CallMethod. Start wires the button handlers; each
 * login path stores a mode in "Farm_IsWx" and asks Game to begin. StartLogin picks which login
 * buttons to show from the channel and stored flags. Update moves the progress slider toward a
 * target and hides it once it reaches exactly 1. After the bar is gone and the login buttons are
 * hidden, Update animates dots after warnMsg and periodically asks Game to reconnect. The click
 * handlers and Update share ticker, is_warnMsg, warnMsg and reconnectionTime.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LuaFramework
{
    /// <summary>
    /// 主界面启动
    /// </summary>
    public class GameStartUp : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake. The static Refresh methods check it for null because they can run before
        /// Awake or after this object is gone.
        /// </summary>
        public static GameStartUp Instance;
        /// <summary>
        /// True from StartLoading until RecoverSlider. While it is true, Update drives the bar
        /// toward TargetValue and keeps the warning text cleared.
        /// </summary>
        public bool IsLoading = false;//控制是否加载
        public Text HnitMsg;

        public Text TipLogin;
        public Button WXLogin;
        public Button GuestBtn;
        public GameObject LoginObj;
        private Button AppleBtn;

        public Button NoticeBtn;
        public Button NoticeCloseBtn;
        public InputField NickNameInput;
        public InputField forceServerInput;
        public GameObject SliderObj;
        /// <summary>
        /// The bar is reset to this value in Start and in RecoverSlider, so it never restarts from
        /// empty.
        /// </summary>
        private float SliderInitValue = 0.1f;
        public Text Hint;

        public Toggle ToggleGuide;

        private float targetValue;
        /// <summary>
        /// Update only moves the bar forward, so setting a value below the current bar position
        /// leaves the bar where it is.
        /// </summary>
        public float TargetValue
        {
            get
            {
                return targetValue;
            }
            set
            {
                targetValue = value;
            }
        }

        public Text BanHao;//版号相关
        public Text Cur_msg;//当前协议数量

        public Transform NoticePanel;

        public Transform AboutUserPanel;
        public Button btnUseragreement;
        public Button btnPrivacypolicy;
        public Button btnRefuse;
        public Button btnAgree;
        /// <summary>
        /// When true, pressing Agree on the user-agreement panel also runs the debounced WXLogin
        /// path.
        /// </summary>
        private bool isClickWechatBtn;

        public Transform TipPanel;
        public Text TipTitle;
        public Text TipTip;
        public Button TipCancel;
        public Button TipLink;
        public Button TipOk;

        public GameObject CenterGroup;
        public GameObject Logo;

        /// <summary>
        /// Lerp factor, multiplied by deltaTime. At 60 fps, 100 * 0.0167 is about 1.67; Mathf.Lerp
        /// clamps t to 1, so in practice the bar reaches TargetValue in a single frame.
        /// </summary>
        private const int sliderSpeed = 100; // 进度条速度
        [SerializeField]
        private Image setVersion;
        /// <summary>
        /// Each read logs and rewrites the label from the stored "renvonor_Farm_Vec". If that key
        /// is absent, GetString returns an empty string and the label shows only the prefix.
        /// </summary>
        public Image SetVersion
        {
            get
            {
                Util.Log("设置版本号");
                //如果服务器返回了游戏版本号，显示服务器的版本号
                setVersion.GetComponentInChildren<Text>().text = "版本号：" + PlayerPrefs.GetString("renvonor_Farm_Vec");
                return setVersion;
            }
        }
        /// <summary>
        /// The Apple button is found by a fixed hierarchy path, so GetComponent fails if that path
        /// changes. Both login buttons start hidden until StartLogin decides which to show, and the
        /// "Text2" sibling holds "e" until RefreshVersion writes the package string.
        /// </summary>
        void Awake()
        {
            Instance = this;
            AppleBtn = transform.Find("LoadingPanel/LoginObj/GuestBtn/SignWithApple").GetComponent<Button>();
            Transform _number = setVersion.transform.parent.Find("Text2");
            TipPanel.gameObject.SetActive(false);
            _number.GetComponent<Text>().text = "e";

            WXLogin.gameObject.SetActive(false);
            GuestBtn.gameObject.SetActive(false);

        }

        /// <summary>
        /// RemoveAllListeners runs first so repeated calls do not stack callbacks. Each button runs
        /// its optional callback and then closes the panel. TipLink is only shown or hidden here
        /// and gets no listener.
        /// </summary>
        public void ShowTipPanel(string title, string tip, bool showLinkBtn, System.Action okFunc, System.Action cancelFunc)
        {
            TipPanel.gameObject.SetActive(true);
            TipLink.gameObject.SetActive(showLinkBtn);
            TipTitle.text = title;
            TipTip.text = tip;
            TipCancel.onClick.RemoveAllListeners();
            TipOk.onClick.RemoveAllListeners();
            TipCancel.onClick.AddListener(() =>
            {
                cancelFunc?.Invoke();
                TipPanel.gameObject.SetActive(false);
            });
            TipOk.onClick.AddListener(() =>
            {
                okFunc?.Invoke();
                TipPanel.gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// Writes Util.GetPkgFormFile() into the "Text2" sibling of the version image. Any
        /// exception is caught and the old text stays.
        /// </summary>
        public static void RefreshVersion()
        {
            try
            {
                if (Instance != null && Instance.setVersion != null)
                {
                    Transform goText = Instance.setVersion.transform.parent.Find("Text2");

                    if (goText != null)
                    {
                        string _pkg = Util.GetPkgFormFile();
                        goText.GetComponent<Text>().text = _pkg;
                    }
                }

            }
            catch (System.Exception e)
            {

            }
        }

        /// <summary>
        /// Writes fixed text; the banhao argument is not read.
        /// </summary>
        public static void RefreshBanHao(string banhao)
        {
            try
            {
                if (Instance != null && Instance.BanHao != null)
                {
                    Instance.BanHao.text = "运营单位：示例运营公司     出版单位：示例出版公司    审批文号：国新出审[2021]1336号    来文单位：浙江省新闻出版局 \n来文文号：浙新出游[2020]320号 出版物号：ISBN 978 - 7 - 498 - 09350 - 9    游戏软著编号：2020SR0016781 著作权人：示例运营公司\n抵制不良游戏，拒绝盗版游戏。注意自我保护，谨防受骗上当。适度游戏益脑，沉迷游戏伤身。合理安排时间，享受健康生活。";
                }
            }
            catch (System.Exception e)
            {

            }
        }

        /// <summary>
        /// The version label prefers the stored version under "renvonor_Farm_Vec" and falls back to
        /// Application.version when that is empty.
        /// </summary>
        void Start()
        {
            Cur_msg.gameObject.SetActive(false);
            //如果服务器返回了游戏版本号，显示服务器的版本号
            if(string.IsNullOrEmpty(PlayerPrefs.GetString("renvonor_Farm_Vec")))
            {
                setVersion.GetComponentInChildren<Text>().text = "版本号：" + Application.version;
            }
            else
            {
                setVersion.GetComponentInChildren<Text>().text = "版本号：" + PlayerPrefs.GetString("renvonor_Farm_Vec");
            }
            SliderObj.GetComponent<Slider>().value = SliderInitValue;//初始化进度条进度
            // The flag is set before SDK init and resource extraction, so the same block in the
            // Agree handler does not repeat them.
            if (!AppConst.isFirstLogin)//是否第一次登录
            {
                AppConst.isFirstLogin = true;
                SDKManager.m_instance.ReRequestPermissions();
                SDKManager.m_instance.InitSDK();//初始化SDK
                GameXyFarmManager.Instance.CheckExtractResource();
            }
            WXLogin.onClick.AddListener(()=> {
                // ticker debounces clicks. The first click sets it to 1 and disables the button,
                // and ResetTicker restores both after 1 second, so clicks inside that second skip
                // the login call.
                if (ticker == 0)
                {
                    ticker++;
                    WXLogin.enabled = false;
                    PlayerPrefs.SetInt("Farm_IsWx", 0);
                    Util.CallMethod("Game", "OnInitOK_WX");
                    warnMsg = "与服务器建立连接中";
                    is_warnMsg = true;
                    // Restarts the counter that Update uses to trigger ReconnectionLogin.
                    reconnectionTime = 0;
                    Invoke("ResetTicker", 1);
                    Util.LogError("WXLogin 11111111111111111111");
                }
                Util.LogError("WXLogin 2222222222222222222222222");
            });

            NoticeBtn.onClick.AddListener(() => {
                NoticePanel.gameObject.SetActive(true);
            });
            NoticeCloseBtn.onClick.AddListener(() => {
                NoticePanel.gameObject.SetActive(false);
            });
            btnUseragreement.onClick.AddListener(()=> {
                Application.OpenURL("https://www.publisher.example/about.jsp?tab=2");
            });
            btnPrivacypolicy.onClick.AddListener(() => {
                Application.OpenURL("https://www.publisher.example/about.jsp?tab=3");
            });
            btnRefuse.onClick.AddListener(() => {
                // Confirming the prompt quits the application; there is no cancel callback.
                Util.CallTipPanel("PlayerModel", "ShowMultiPanel1", "提示", "确定不同意用户协议及隐私政策将退出游戏", false, () => { Application.Quit();}, null);
            });
            // Marks agreement with "AboutUserPanelNum" = 1. If isClickWechatBtn is set, it then
            // repeats the debounced WeChat path from the WXLogin handler.
            btnAgree.onClick.AddListener(() => {
                if (!AppConst.isFirstLogin)//是否第一次登录
                {
                    AppConst.isFirstLogin = true;
                    SDKManager.m_instance.ReRequestPermissions();
                    SDKManager.m_instance.InitSDK();//初始化SDK
                    GameXyFarmManager.Instance.CheckExtractResource();
                }
                AboutUserPanel.gameObject.SetActive(false);
                PlayerPrefs.SetInt("AboutUserPanelNum", 1);
                if(isClickWechatBtn)
                {
                    if (ticker == 0)
                    {
                        ticker++;
                        WXLogin.enabled = false;
                        PlayerPrefs.SetInt("Farm_IsWx", 0);
                        // 微信快捷登录
                        Util.CallMethod("Game", "OnInitOK_WX");
                        warnMsg = "与服务器建立连接中";
                        is_warnMsg = true;
                        reconnectionTime = 0;
                        Invoke("ResetTicker", 1);
                    }
                }

            });
            // Has no debounce. Hiding LoginObj is what lets Update start the dotted connecting
            // message.
            GuestBtn.onClick.AddListener(() => {
                PlayerPrefs.SetInt("Farm_IsWx", 1);
                Util.CallMethod("Game", "OnInitOK_Guest");
                warnMsg = "与服务器建立连接中";
                is_warnMsg = true;
                LoginObj.SetActive(false);
                reconnectionTime = 0;
            });
            // Only the button is hidden; its listener below is still attached.
            if (Util.GetPackageState() == 3)
            {
                AppleBtn.gameObject.SetActive(false);
            }
            // Does not call into Game. It hides the login buttons, shows the connecting message,
            // and brings LoginObj back after 4 seconds through ShowLoginObj.
            AppleBtn.onClick.AddListener(()=> {
                PlayerPrefs.SetInt("Farm_IsWx", 1);
                warnMsg = "与服务器建立连接中";
                is_warnMsg = true;
                LoginObj.SetActive(false);
                reconnectionTime = 0;
                Invoke("ShowLoginObj", 4);
            });


            ToggleGuide.onValueChanged.AddListener((bool value) => {
                Util.CallMethod("Game", "OnGuide", value);
            });

            // Prefills from stored temporary ids. StartLogin shows these inputs only when the
            // package state is 3.
            forceServerInput.text = PlayerPrefs.GetString("Temp_Server_id", string.Empty);
            NickNameInput.text = PlayerPrefs.GetString("Temp_Account_id", string.Empty);
        }

        public void ShowLoginObj()
        {
            LoginObj.SetActive(true);
            is_warnMsg = true;
        }

        /// <summary>
        /// Called by name through Invoke, so renaming it silently breaks the WXLogin debounce.
        /// </summary>
        public void ResetTicker()
        {
            ticker = 0;
            WXLogin.enabled = true;
        }
        /// <summary>
        /// 游戏开始加载
        /// </summary>
        /// <param name="msg"></param>
        public void StartLoading(string msg)
        {
            // With TargetValue at 0, the bar stays at its current value until a caller raises
            // TargetValue.
            TargetValue = 0f;//弹出加载进度条
            IsLoading = true;
            Hint.text = msg;
            SliderObj.SetActive(true);
        }
        /// <summary>
        /// 隐藏登录按钮
        /// </summary>
        public void HideLoginBtn()
        {
            LoginObj.SetActive(false);
            // Clearing is_warnMsg stops the dotted message and the reconnect counting in Update.
            is_warnMsg = false;
        }
        /// <summary>
        /// 隐藏微信按钮
        /// </summary>
        /// <param name="_id">0开，1关</param>
        public void setHideWXLoginBtn(int _id)
        {
            // _id 1 just hides the WeChat button. For any other _id, if the package state is not 3
            // and "sy_farm_p01_uid" is above 0, it logs in directly and the button stays hidden.
            // For example, _id 0, state 2 and uid 5 auto-login, while uid 0 shows the button
            // instead.
            if (_id!=1 && Util.GetPackageState() != 3 && PlayerPrefs.GetInt("sy_farm_p01_uid") > 0)
            {
                //可以模拟微信用户直接登录
                PlayerPrefs.SetInt("Farm_IsWx", 0);
                Util.CallMethod("Game", "OnInitOK_WX");
                warnMsg = "与服务器建立连接中";
                is_warnMsg = true;
                LoginObj.SetActive(false);
                reconnectionTime = 0;
                return;
            }
            WXLogin.gameObject.SetActive( _id != 1 );
        }

        private void changeLoginTip()
        {
            // Uses the first value returned by Game.GetLoginTip; a null or empty result leaves the
            // tip unchanged.
            object[] objects = Util.CallMethod("Game", "GetLoginTip");
            if (objects != null && objects.Length > 0)
            {
                TipLogin.text = "提示：" + objects[0];
            }
        }

        public void StartLogin()
        {
            if (!CenterGroup.activeSelf)
            {
                CenterGroup.SetActive(true);
                Logo.SetActive(true);
            }

            Util.CallMethod("FSoundManager", "StopBgSound");

            // Cancelling first keeps repeated StartLogin calls from stacking timers. The tip
            // changes after 1 second and then every 5 seconds.
            CancelInvoke("changeLoginTip");
            InvokeRepeating("changeLoginTip", 1.0f, 5.0f);
            LoginObj.SetActive(true);
            // A progress of -1 goes to RecoverSlider and hides the bar, which switches Update to
            // the warning-message branch.
            ShowLoadingPanel(-1f, "服务器连接中...");
            // The guide toggle appears for package states 2 and 3, except on channel 2000 with
            // "farmsyvertypearr" equal to "1".
            if (Util.GetPackageState() == 3 || Util.GetPackageState() == 2)
            {
                if (Util.GetChannel() != 2000 || PlayerPrefs.GetString("farmsyvertypearr") != "1")
                {
                    ToggleGuide.gameObject.SetActive(true);
                }
            }

            int _userType = Util.GetChannel();

            // Channel 1501 starts the SDK login, 1502 offers only the guest button, and every
            // other channel uses StartLoginCommon.
            if (_userType == 1501)//Meta SDK登录
            {
                SDKManager.m_instance.MetaLogin233();
                setHideWXLoginBtn(1);
            }
            else if (_userType == 1502)//Meta 游客登录
            {
                setHideWXLoginBtn(1);
                GuestBtn.gameObject.SetActive(true);
            }
            else//其他平台登录
            {
                StartLoginCommon();
            }

            // Sends the toggle's current state so Game matches the UI even if the toggle is never
            // changed.
            Util.CallMethod("Game", "OnGuide", ToggleGuide.isOn);

            if (Util.GetPackageState() == 3)
            {
                if (NickNameInput != null) NickNameInput.gameObject.SetActive(true);
                if (forceServerInput != null) forceServerInput.gameObject.SetActive(true);
            }
        }

        public void StartLoginCommon()
        {
            // "1" offers only guest login. Otherwise it goes through setHideWXLoginBtn(0), which
            // may log in right away instead of showing the button.
            if (PlayerPrefs.GetString("farmsyvertypearr") == "1")
            {
                setHideWXLoginBtn(1);
                GuestBtn.gameObject.SetActive(true);
            }
            else
            {
                setHideWXLoginBtn(0);
                GuestBtn.gameObject.SetActive(false);
            }
        }

        public void StartLogin233(string msg)
        {
            //预留Meta SDK登录返回
            setHideWXLoginBtn(1);
            GuestBtn.gameObject.SetActive(true);
            // Forwards the SDK login result string to Game.MetaLoginBack.
            Util.CallMethod("Game", "MetaLoginBack", msg);
        }

        public void ImmediateLogin()
        {
            LoginObj.SetActive(true);

            if (PlayerPrefs.GetString("farmsyvertypearr") == "1")
            {
                setHideWXLoginBtn(1);
                GuestBtn.gameObject.SetActive(true);
            }
            else
            {
                setHideWXLoginBtn(0);
                GuestBtn.gameObject.SetActive(false);
            }

            // GetInt defaults to 0, so a missing "Farm_IsWx" resumes through OnInitOK_WX just like
            // a stored 0; any other value uses the guest path.
            if (PlayerPrefs.GetInt("Farm_IsWx") == 0)
            {
                Util.CallMethod("Game", "OnInitOK_WX");
            }
            else
            {
                Util.CallMethod("Game", "OnInitOK_Guest");
            }
        }

        /// <summary>
        /// 恢复加载界面
        /// </summary>
        private void RecoverSlider()
        {
            // loadingSlideNumber is left as is; ShowLoadingPanel sets it again before the bar is
            // shown.
            IsLoading = false;
            SliderObj.GetComponent<Slider>().value = SliderInitValue;//初始化进度条进度
            Hint.text = string.Empty;
            SliderObj.SetActive(false);
        }

        public void ExigenStop(int type, string url, string version)
        {
            Util.Log("ExigenStop 处理异常情况,type=" + type + "url" + url);
            RecoverSlider();
            // The message is appended with +=, so repeated failures accumulate text. Both tip
            // buttons quit.
            if (type == 1)//获取版本失败
            {
                HnitMsg.transform.parent.gameObject.SetActive(true);

                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    HnitMsg.text += "与服务器连接中断，请重启游戏";
                    Util.CallTipPanel("PlayerModel", "ShowMultiPanel1", "更新提示", "当前无网络连接，请检查网络状态，点击确定退出游戏", false, () =>
                    {
                        Application.Quit();
                    }, () =>
                    {
                        Application.Quit();
                    });
                }
                else
                {
                    HnitMsg.text += "更新出现错误，请重启游戏";
                    Util.CallTipPanel("PlayerModel", "ShowMultiPanel1", "更新提示", "更新错误，点击确定退出游戏", false, () =>
                    {
                        Application.Quit();
                    }, () =>
                    {
                        Application.Quit();
                    });
                }
            }
            // APK download starts only with a non-empty url. Other type values only reset the bar.
            if (type == 2)//APK更新
            {
                if (!string.IsNullOrEmpty(url))
                {
                    DownloadApk.Instance.StartUpdaAPK(url, version);
                }
            }

        }

        public float CheckMemory()
        {
            try
            {
                AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                
                // Any exception is logged and 1024 is returned instead.
                return up.GetStatic<AndroidJavaObject>("currentActivity").CallStatic<long>("GetFreeDiskSpace");
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.ToString());
            }
            return 1024f;
        }
      
        public void OpenAppStore(string url)
        {
            Application.OpenURL(url);
        }

        /// <summary>
        /// 显示加载界面
        /// </summary>
        /// <param name="_f">界面加载进度</param>
        /// <param name="_t">提示信息</param>
        public void ShowLoadingPanel(float _f, string _t = "服务器连接中...")
        {
            // A progress of zero or less resets and hides the bar. Otherwise it sets the target
            // for Update's non-loading branch; IsLoading is not changed here.
            if (_f <= 0f)
            {
                RecoverSlider();
            }
            else
            {
                SliderObj.SetActive(true);
                //设置等待数字进度
                loadingSlideNumber = _f;
                Hint.text = _t;

            }
        }
        /// <summary>
        /// Nonzero while a WeChat login click is being debounced.
        /// </summary>
        public int ticker = 0;
        private float loadingSlideNumber;

        void Update()
        {
            if (SliderObj.activeSelf == true)
            {
                if (IsLoading)
                {
                    // Only forward movement is animated.
                    if (TargetValue > SliderObj.GetComponent<Slider>().value)
                    {
                        SliderObj.GetComponent<Slider>().value = Mathf.Lerp(SliderObj.GetComponent<Slider>().value, TargetValue, sliderSpeed * Time.deltaTime);
                        // Snaps the tiny remaining gap so the exact comparison with 1 below can
                        // succeed.
                        if (Mathf.Abs(SliderObj.GetComponent<Slider>().value - TargetValue) < 0.0000001f)
                        {
                            SliderObj.GetComponent<Slider>().value = TargetValue;
                        }

                    }
                    // TargetValue must become exactly 1 for the bar to close itself.
                    if (SliderObj.GetComponent<Slider>().value == 1f)
                    {
                        RecoverSlider();
                    }

                    warnMsgText.text = string.Empty;
                    warnMsgNumber = 0;
                    warnMsgTime = 0f;
                    return;
                }
                if (loadingSlideNumber > SliderObj.GetComponent<Slider>().value)
                {
                    // With factor 20 at 60 fps, t is about 0.33. Moving from 0.1 toward 0.7, the
                    // first frame gives 0.1 + 0.6 * 0.33, about 0.3.
                    SliderObj.GetComponent<Slider>().value = Mathf.Lerp(SliderObj.GetComponent<Slider>().value, loadingSlideNumber, 20 * Time.deltaTime);
                    // Lerp's approach can stall a rounding step short, so the last small gap is
                    // snapped and a progress of 1 reaches exactly 1.
                    if (Mathf.Abs(SliderObj.GetComponent<Slider>().value - loadingSlideNumber) < 0.001f)
                    {
                        SliderObj.GetComponent<Slider>().value = loadingSlideNumber;
                    }
                }
                // The bar closes itself once it reaches exactly 1.
                if (SliderObj.GetComponent<Slider>().value == 1)
                {
                    RecoverSlider();
                    return;
                }
            }
            else
            {
                //进度条消失后再播放警告内容
                if (is_warnMsg && !LoginObj.activeSelf)
                {
                    warnMsgTime += Time.deltaTime;
                    // Every 0.3 seconds warnMsgNumber cycles 1, 2, 3, 0. Case 0 matches nothing,
                    // so "..." stays for a second tick.
                    if (warnMsgTime >= 0.3f)
                    {
                        warnMsgTime = 0f;
                        warnMsgNumber++;
                        warnMsgNumber %= 4;

                        reconnectionTime++;
                        // Fires on the 11th tick, about 3.3 seconds of waiting, then the count
                        // starts over.
                        if (reconnectionTime > 10)
                        {
                            Util.CallMethod("Game", "ReconnectionLogin");
                            reconnectionTime = 0;
                        }

                        switch (warnMsgNumber)
                        {
                            case 1: warnMsgText.text = warnMsg + "."; break;
                            case 2: warnMsgText.text = warnMsg + ".."; break;
                            case 3: warnMsgText.text = warnMsg + "..."; break;
                        }
                    }
                }
                else
                {
                    // Resetting here makes the next message start from a clean count.
                    warnMsgText.text = string.Empty;
                    warnMsgNumber = 0;
                    warnMsgTime = 0f;
                }
            }

        }

        public Text warnMsgText;
        private float warnMsgTime;
        private int reconnectionTime;
        private int warnMsgNumber = 1;
        /// <summary>
        /// True by default, so "数据初始化中" animates as soon as the bar and the login buttons are both
        /// hidden.
        /// </summary>
        public bool is_warnMsg = true;
        public string warnMsg = "数据初始化中";
        #region 背景云动画

        /// <summary>
        /// 当前协议数量
        /// </summary>
        /// <param name="msg"></param>
        public void SetEvent(string msg)
        {
            // Cur_msg is hidden in Start and appears on the first message.
            if (!Cur_msg.gameObject.activeSelf)
            {
                Cur_msg.gameObject.SetActive(true);
            }
            Cur_msg.text = msg;
        }

        void SetCloudAnim()
        {
        }

        #region 

        /// <summary>
        /// 显示中间部分 
        /// </summary>
        /// <param name="isShow"></param>
        public void CenterGroupActive(bool isShow)
        {
            CenterGroup.SetActive(isShow);
            Logo.SetActive(isShow);
        }
        #endregion

        #endregion


    }
}
