using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using DG.Tweening;
using LuaFramework;
using FairyGUI;
//新的移动状态类
public class FarmCameraMove : MonoBehaviour
{
    private float selfmove_max = 1f;//自己移动的最大CD
    public float selfmove_time;
    public bool isActiveMouse = false;
    public bool CurrentIsPcPlatform = true;
    //手机模式下心跳
    private float heartBeat = 1f;
    private bool is_heart;
    private float temp_time;

    //系数计算
    private float Pinch_number = 6f;
    public float middleScale = 0.4f;//中间阶段 = size * middleScale
    //方向标记位
    private int topTag = 0x8, leftTag = 0x4, botTag = 0x2, rightTag = 0x1;
    private int posTag;
    private float move_speed = 12.5f;//移动速度(1:1.0的值这里的计算公式)
    private float horizontalMoveSpeed = 1.0f, verticalMoveSpeed = 1.0f;//水平移动速度和垂直移动速度
    private Vector3 currentVelocity = Vector3.zero;//跟随

    //新移动属性
    private float inertia_f = 0.02f;//获取变为效果的值
    private List<float> inertia_timelist = new List<float>();//保存值，用平均变速
    private float mean_number;

    #region 0917攻略、引导锁定地图值
    public bool is_guide_lockCamera = false;
    #endregion
    public static FarmCameraType camera_type;

    private Vector3 setCameraPos;
    private Vector3 initCameraPos;
    public static FarmCameraMove m_instance;
    //惯性字典相关
    private float aa = 10;
    //性能优化动画移动
    bool is_stealmoveMap = false;
    //记住相机移动的距离属性
    private float border_width,border_height;
    private int temp_build_id = -1;//建筑ID
    private string toray_name = string.Empty;
    public string touchBenintObjName = string.Empty;
    public string touchMoveObjName = string.Empty;
    public string touchEndObjName = string.Empty;
    public bool updateLevel = false;
    public bool RedEnvelope = false;


    private float add_z = 0.8f;//相机抬高基数
    private float rate = 5;//变高 地图增加基数
    public bool showWarnBox = false;//涉谷地图

    private float mDuration = 2.0f;
    private float temp_mDuration = 0.016f;
    public float move_timenumber = 0.5f;
    public Camera maps_camera;

    private Camera _camera_go;
    private GameObject _ui_main_camera;
    private Camera _ui_camera_go;
    private SwipeGesture _swipe;
    private PinchGesture _pinch;
    public int OnUIMoveType;
    private int moveBuildLandList;
    private Vector3 OnclickBuiling_v;

    private Camera theCamera;
    private Transform tx;
    public float upperDistance;
    public List<Transform> rect_margin_list;
    private Vector3 corners_leftup;
    private Vector3 corners_rightdown;
    private Vector3 margin_temp_v3;

    private Vector3 mTargetPos;
    private Vector3 mTargetSpeedPos;
    private Vector3 addmTargetSpeedPos;
    private LuaFunction mTargetcallback;
    public bool mMoving;
    private Transform follow_go;

    void Awake()
    {
        PlayerPrefs.SetInt("manmanmove", 0);
        m_instance = this;
        ClickMask = LayerMask.GetMask("CollisionBody");
        ClickMask += LayerMask.GetMask("KeepOut");

        initPlatform();
        setMyCameraPos();
        initCameraPos = this.gameObject.transform.position;
        selfmove_time = selfmove_max;

        border_width = Screen.width / 30;
        border_height = Screen.height / 30;
        _camera_go = this.gameObject.GetComponent<Camera>();
        scale_number = scale_min_z / _camera_go.orthographicSize;
        camera_type = FarmCameraType.Camera_Free;

        _ui_main_camera = GameObject.Find("Stage Camera");
        _ui_camera_go = _ui_main_camera.GetComponent<Camera>();
        is_heart = true;
        isActiveMouse = false;

        AddTouchEvent();

        Timers.inst.Add(1.75f, 1, (o) =>
        {
            //检测手机滑动时间
            isActiveMouse = true;
        });
    }
    #region 新的FUI点击监听
    public void AddTouchEvent()
    {
        Stage.inst.onTouchBegin.Add(onMouseDown);
        Stage.inst.onTouchMove.Add(onMouseMove);
        Stage.inst.onTouchEnd.Add(onMouseUp);
        Stage.inst.onMouseWheel.Add(onMouseWheel);

        _pinch = new PinchGesture(GRoot.inst);
        _pinch.onBegin.Add(onPinchBegin);
        _pinch.onAction.Add(onPinch);
        _pinch.onEnd.Add(onPinchEnd);

        _swipe = new SwipeGesture(GRoot.inst);
        _swipe.onBegin.Add(onSwipeBegin);
    }

    public void DelTouchEvent()
    {
        isMouseDown = false;
        isSwipe = false;
        isPinch = false;
        Stage.inst.onTouchBegin.Remove(onMouseDown);
        Stage.inst.onTouchMove.Remove(onMouseMove);
        Stage.inst.onTouchEnd.Remove(onMouseUp);
        Stage.inst.onMouseWheel.Remove(onMouseWheel);
        if(_swipe!=null)
        {
            _swipe.onBegin.Remove(onSwipeBegin);
            _swipe.onMove.Remove(onSwipeMove);
            _swipe.onEnd.Remove(onSwipeEnd);
            _swipe = null;
        }
        if(_pinch!=null)
        {
            _pinch.onBegin.Remove(onPinchBegin);
            _pinch.onAction.Remove(onPinch);
            _pinch.onEnd.Remove(onPinchEnd);
            _pinch = null;
        }
    }
    public bool GetIsClick()
    {
        if (this.isSwipe || this.isPinch)
        {
            return false;
        }
        return true;
    }
    public bool isMouseDown = false;//鼠标按下
    public bool isSwipe = false;//滑动拖动
    public bool isSwipeAni = false;//惯性多久的效果
    float smoothtime = 0;//停止惯性用完这个时间
    public bool isPinch = false;//缩放
    public bool isPinchAni = false;
    public float scale_min_z;
    public float scale_max_z;
    public float scale_number;//大小相机之间 1:55的比值，用于检测 碰撞 与移动 系数

    void onMouseDown(EventContext context)
    {
        touchBenintObjName = string.Empty;
        if (_camera_go == null)
            return;
        if (Stage.inst.touchCount > 1)
        {
            return;
        }
        context.CaptureTouch();
        GTween.Kill(this.gameObject);

        if (Stage.isTouchOnUI)
        {
            toray_name = string.Empty;
            if (OnUIMoveType >= 0)
                OnUIMoveType = 1;
            return;
        }
        moveBuildLandList = 0;
        isMouseDown = true;
        is_stealmoveMap = false;//性能优化点击不移动
        Vector2 pos = Stage.inst.GetTouchPosition(0);
        Ray ray = _camera_go.ScreenPointToRay(pos);
        Transform hitT;
        if (Raycast(ray, out hitT))
        {
            toray_name = hitT.gameObject.name;
            touchBenintObjName = hitT.gameObject.name;
            touchMoveObjName = string.Empty;
            touchEndObjName = string.Empty;
            OnclickBuiling_v = Input.mousePosition;
        }
    }

    private void onMouseMove(EventContext context)
    {
        if (_camera_go == null)
            return;
        if (Stage.inst.touchCount > 1)
        {
            return;
        }
        selfmove_time = selfmove_max;

        if (camera_type == FarmCameraType.Camera_MoveGift && !Stage.isTouchOnUI)
        {
            //选中状态移动
            Ray ray = _camera_go.ScreenPointToRay(GetMousePosition(0));
            Transform hitT;
            if (Raycast(ray, out hitT))
            {
                touchMoveObjName = hitT.gameObject.name;
            }
        }
        else if (getMainUISelect() != 1 && camera_type == FarmCameraType.Camera_Production && !Stage.isTouchOnUI)
        {
            Ray ray = _camera_go.ScreenPointToRay(GetMousePosition(0));
            Transform hitT;
            if (Raycast(ray, out hitT))
            {
                if (hitT.gameObject.name.Contains("gou_Skin"))
                {
                    return;
                }
                string[] a = hitT.gameObject.name.Split('_');
                if (a.Length > 2)
                {
                    if (a[2] != "0" && a[1] == "land")
                    {
                        int.TryParse(a[0], out temp_build_id);

                        if (moveBuildLandList != temp_build_id)
                        {
                            moveBuildLandList = temp_build_id;
                            Util.CallMethod("LandModel", "ChooseMoveLand", temp_build_id);
                            toray_name = string.Empty;
                        }
                    }
                }
            }
            toray_name = string.Empty;
        }
        //免费陆地
        else if (getMainUISelect() == 1 && camera_type == FarmCameraType.Camera_Production && !Stage.isTouchOnUI)
        {
            Ray ray = theCamera.ScreenPointToRay(GetMousePosition(0));
            Transform hitT;

            if (Raycast(ray, out hitT) && !hitT.gameObject.name.Contains("dogtips"))
            {
                string[] a = hitT.gameObject.name.Split('_');
                if (a.Length > 2)
                {
                    if (a[2] != "0" && a[1] == "land")
                    {
                        int.TryParse(a[0], out temp_build_id);

                        moveBuildLandList = temp_build_id;
                        object[] values = Util.CallMethod("LandModel", "ChooseMoveLand", temp_build_id);
                        if ((bool)values[0])
                        {
                            is_stealmoveMap = true;
                        }
                    }
                }
            }
        }

        if (is_stealmoveMap == true)
        {
            isSwipe = false;
        }
    }

    private void onMouseUp(EventContext context)
    {
        if (Stage.inst.touchCount > 0)
        {
            return;
        }
        //免费陆地
        if (camera_type != FarmCameraType.Camera_Production)
        {
            if (!Stage.isTouchOnUI && isMouseDown)
            {
                if (!string.IsNullOrEmpty(toray_name))
                {
                    Ray ray = _camera_go.ScreenPointToRay(GetMousePosition(0));
                    Transform hitT;
                    if (Raycast(ray, out hitT))
                    {
                        touchEndObjName = hitT.gameObject.name;
                        if (string.Equals(hitT.gameObject.name, toray_name))
                        {
                            Util.CallMethod("FarmBuildolliderCtrl", "OnBuildingClick", hitT.gameObject.name);
                        }
                    }
                }
                else
                {
                    Util.CallMethod("FarmBuildolliderCtrl", "OnClickNull");
                }
            }
            else
            {
                Util.CallMethod("FarmBuildolliderCtrl", "ClearClickBuildingID");
            }
        }

        //建筑移动状态
        if (camera_type == FarmCameraType.Camera_MoveGift)
        {
            if (!Stage.isTouchOnUI && isMouseDown)
            {
                Ray ray = _camera_go.ScreenPointToRay(GetMousePosition(0));
                Transform hitT;
                if (Raycast(ray, out hitT))
                {
                    touchEndObjName = hitT.gameObject.name;
                }
            }

            _swipe.onMove.Remove(onSwipeMove);
            _swipe.onEnd.Remove(onSwipeEnd);
        }
        is_stealmoveMap = false;//移动地图清0
        isMouseDown = false;//按下
        toray_name = string.Empty;
        touchBenintObjName = string.Empty;
        touchMoveObjName = string.Empty;
        moveBuildLandList = 0;
        OnUIMoveType = 0;
    }

    void onSwipeBegin(EventContext context)
    {
        if (is_guide_lockCamera)
        {
            return;
        }
        if (mMoving)
        {
            return;
        }
        GObject gOwner = ((SwipeGesture)context.sender).gOwner;
        if (GetIsUi(gOwner))
        {
            return;
        }

        LuaFramework.Util.CallMethod("MainUi", "OnTouchMoveMap");
        Application.targetFrameRate = 60;
        _swipe.onMove.Add(onSwipeMove);
        _swipe.onEnd.Add(onSwipeEnd);
        isMouseDown = false;
        isSwipe = true;
        isSwipeAni = false;
        isPinchAni = false;
    }

    void onSwipeMove(EventContext context)
    {
        if (mMoving) return;
        if (isSwipe && Stage.inst.touchCount > 0)
        {
            if (isPinch)
            {
                return;
            }
            if (camera_type != FarmCameraType.Camera_Free)
            {
                return;
            }

            selfmove_time = selfmove_max;

            SwipeGesture swipe = (SwipeGesture)context.sender;
            Vector3 delta;
            delta.x = -swipe.delta.x;
            delta.y = swipe.delta.y;
            delta.z = 0;

            if (Mathf.Abs(delta.x) < 2f && Mathf.Abs(delta.y) < 2f)
            {
                return;
            }
            GTween.Kill(this.gameObject);
            //根据不同比例返回速度值
            float speed = (_camera_go.orthographicSize / scale_min_z - 1) * 0.5f * move_speed + move_speed;
            speed *= 0.001f;
            this.transform.Translate(delta * speed);
            FindUpperCorners();
        }
    }

    void onSwipeEnd(EventContext context)
    {
        _swipe.onMove.Remove(onSwipeMove);
        _swipe.onEnd.Remove(onSwipeEnd);
        if (mMoving)
        {
            isSwipeAni = false;
            smoothtime = 0;
            return;
        }
        if (isSwipe)
        {
            isSwipe = false;
            smoothtime = 0;
            inertia_f = ((_camera_go.orthographicSize / scale_min_z - 1) * 0.5f * move_speed + move_speed);//根据距离变成系数
            inertia_timelist.Clear();
            this._swipe.velocity = this._swipe.velocity * 0.000035f;
            this._swipe.velocity.x = -this._swipe.velocity.x;
            // A locked screen keeps the map still after the drag too.
            isSwipeAni = camera_type != FarmCameraType.Camera_LockScreen;
            if (!isSwipeAni)
                Application.targetFrameRate = 30;
        }
    }
    void onPinchBegin(EventContext context)
    {
        if (is_guide_lockCamera)
        {
            return;
        }
        if (mMoving)
        {
            return;
        }
        if (GetIsUi())
        {
            return;
        }
        LuaFramework.Util.CallMethod("MainUi", "OnTouchMoveMap");
        Application.targetFrameRate = 60;
        GTween.Kill(this.gameObject);
        toray_name = string.Empty;
        isPinch = true;
        isSwipeAni = false;
        isPinchAni = false;
    }

    void onPinch(EventContext context)
    {
        if (is_guide_lockCamera)
        {
            return;
        }
        if (mMoving)
        {
            return;
        }
        if (camera_type == FarmCameraType.Camera_LockScreen)
        {
            return;
        }
        if (isActiveMouse == false)
        {
            return;
        }
        //移动播放的时候  缩放不能用
        selfmove_time = selfmove_max;
        float f = _pinch.delta;
        if (float.IsInfinity(f) || float.IsNegativeInfinity(f) || float.IsNaN(f))
        {
            return;
        }

        float readDelta = (_camera_go.orthographicSize - f * Pinch_number);
        //检测是否到达两头的最值范围内 + 缓动范围
        if (readDelta < (scale_min_z - middleScale / 2))
        {
            readDelta = (scale_min_z - middleScale / 2);
        }
        else if (readDelta > (scale_max_z + middleScale))
        {
            readDelta = (scale_max_z + middleScale);
        }
        _camera_go.orthographicSize = readDelta;
        FindUpperCorners();
    }

    void onPinchEnd(EventContext context)
    {
        if (is_guide_lockCamera)
        {
            return;
        }
        if (mMoving)
        {
            return;
        }
        if (isPinch)
        {
            isPinch = false;
            GTween.Kill(this.gameObject);
            if ((_camera_go.orthographicSize < scale_min_z || _camera_go.orthographicSize > scale_max_z))
            {
                isPinchAni = false;
                float readDelta = Mathf.Clamp(_camera_go.orthographicSize, scale_min_z, scale_max_z);
                GTween.To(_camera_go.orthographicSize, readDelta, 0.35f).SetTarget(this.gameObject).OnUpdate((tweener) =>
                {
                    _camera_go.orthographicSize = tweener.value.x;
                    FindUpperCorners();
                }).OnComplete(t =>
                {
                    Application.targetFrameRate = 30;
                });
            }
            else
            {
                // A pinch that onPinch did not apply (locked screen, first 1.75 s) leaves nothing to glide.
                isPinchAni = camera_type != FarmCameraType.Camera_LockScreen && isActiveMouse;
                if (!isPinchAni)
                    Application.targetFrameRate = 30;
            }
        }
    }

    void onMouseWheel(EventContext context)
    {
        if (is_guide_lockCamera)
        {
            return;
        }
        if (mMoving)
        {
            return;
        }
        if (camera_type != FarmCameraType.Camera_Free)
        {
            return;
        }
        if (isActiveMouse == false)
        {
            return;
        }

        GTween.Kill(this.gameObject);
        float readDelta = Mathf.Clamp(_camera_go.orthographicSize + context.inputEvent.mouseWheelDelta * 1f * 0.1f, scale_min_z, scale_max_z);

        selfmove_time = selfmove_max + 0.25f;
        GTween.To(_camera_go.orthographicSize, readDelta, 0.25f).SetTarget(this.gameObject).OnUpdate((tweener) =>
        {
            _camera_go.orthographicSize = tweener.value.x;
            this.setJudgeScaleZ();
            FindUpperCorners();

        });
    }

    Vector3 GetMousePosition(int num = 0)
    {
        Vector2 v = Stage.inst.GetTouchPosition(num);
        v.y = Screen.height - v.y;
        return v;
    }

    bool GetIsUi(GObject gOwner = null)
    {
        bool didHit = Stage.isTouchOnUI;
        try
        {
            if (gOwner != null && gOwner.displayObject != null)
            {
                didHit = gOwner.displayObject.layer == LayerMask.NameToLayer("UI");
            }
        }
        catch (System.Exception)
        {
        }
        return didHit;
    }
    #endregion
    #region CurrentIsPcPlatform == true 识别PC还是手机，不能用Application.isMobilePlatform  可以用Application.isEditor
    void initPlatform()
    {
#if  UNITY_EDITOR || UNITY_STANDALONE_WIN
        CurrentIsPcPlatform = true;
#else
        CurrentIsPcPlatform = false;
#endif
    }
    #endregion

    #region 获取手机Pc系数，再乘MOVE_SPEED为真实移动速度-MOVE_SPEED在lua值可以改
    public void setMoveSpeed(string _number)
    {
        move_speed = float.Parse(_number);
    }
    #endregion
    #region 手机Pc缩放系数，再乘MOVE_SPEED为真实移动速度-MOVE_SPEED在lua值可以改
    public void setPinchNumber(string _number)
    {
        Pinch_number = float.Parse(_number);
    }
    #endregion

    #region 静态全局变量获取摄影机
    public static Vector3 getPosionUI(Vector3 _form_v)
    {
        return m_instance._camera_go.WorldToScreenPoint(_form_v);
    }
    //重新请求建筑信息
    public void setSynBuilding()
    {
        Util.CallMethod("BuildingModel", "C2SBuildingAllDataReq", "");
    }
    #endregion

    #region 点击UI射线检测
    bool IsPointerOverUIObject(Vector2 screenPosition)
    {
        UnityEngine.EventSystems.PointerEventData eventDataCurrentPosition =
        new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);
        List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Any(item => item.gameObject.layer != 9);
    }
    #endregion

    #region 用于2d碰撞检查射线
    int ClickMask = 0;
    bool Raycast(Ray ray, out Transform t)
    {
        t = null;
        List<RaycastHit2D> hits = new List<RaycastHit2D>(Physics2D.RaycastAll(_camera_go.ScreenToWorldPoint(GetMousePosition(0)), Vector2.up, 0, ClickMask));
        hits.Sort((RaycastHit2D a, RaycastHit2D b) =>
        {
            if (a.transform.position.z == b.transform.position.z)
                return a.transform.position.y.CompareTo(b.transform.position.y);
            else return a.transform.position.z.CompareTo(b.transform.position.z);
        });
        if (hits.Count > 0)
        {
            t = hits[0].transform;
            if (t.name == "b_click")
            {
                t = t.parent;
            }
            return true;
        }
        return false;
    }
    #endregion

    void LateUpdate()
    {
        temp_time = Time.deltaTime;
        //心跳
        if (is_heart)
        {
            ///心跳维持
            heartBeat -= temp_time;
            if (heartBeat <= 0)
            {
                LuaFramework.Util.CallMethod("PlayerModel", "C2SPingMsgReq", "");
                heartBeat = 1f;
            }
        }

        if (mMoving)
        {
            if (follow_go == null)
            {
                ///根据目标跳转距离
                if (this.mDuration <= 0 || (base.transform.position - mTargetPos).magnitude < 0.1f)
                {
                    mMoving = false;
                    selfmove_time = selfmove_max;//selfmove_time不能小于0.
                    PlayerPrefs.SetInt("manmanmove", 0);
                    setJudgeScaleZ();
                    FindUpperCorners();
                    Application.targetFrameRate = 30;
                    if (mTargetcallback != null)
                        mTargetcallback.Call();
                    return;
                }
                else
                {
                    mDuration -= temp_mDuration;

                    base.gameObject.transform.Translate(addmTargetSpeedPos);
                    return;//移动中不执行下面方法
                }
            }
            else
            {
                mTargetPos = new Vector3(follow_go.position.x, follow_go.position.y, base.transform.position.z);//不改变Z轴
                base.transform.position = Vector3.SmoothDamp(base.transform.position, mTargetPos, ref currentVelocity, move_timenumber);
            }
        }
        else
        {
            if (!isSwipe && isSwipeAni)
            {
                Vector3 deltaPosition = (Vector3)_swipe.velocity * inertia_f;

                //start最开始取平均值
                if (inertia_timelist.Count <= 0)
                {
                    inertia_timelist.Add(temp_time);
                    inertia_f -= ((inertia_f * temp_time) * 6);//减速(按时间着想都没有问题)
                }
                else
                {
                    mean_number = 0;
                    for (int a1 = 0; a1 < inertia_timelist.Count; a1++)
                    {
                        mean_number += inertia_timelist[a1];
                    }
                    mean_number /= inertia_timelist.Count;
                    mean_number += temp_time;
                    mean_number /= 2;
                    inertia_timelist.Add(mean_number);
                    if (inertia_timelist.Count > 6)
                    {
                        inertia_timelist.RemoveAt(0);
                    }
                    inertia_f -= ((inertia_f * mean_number) * 7);//减速
                }
                this.gameObject.transform.Translate(deltaPosition);
                FindUpperCorners();

                if (Mathf.Abs(deltaPosition.x) <= 0.0001f && Mathf.Abs(deltaPosition.y) <= 0.0001f)
                {
                    isSwipeAni = false;
                    smoothtime = 0;
                    //还原帧数
                    Application.targetFrameRate = 30;
                }
            }
            else
        if (!isPinch && isPinchAni)
            {
                if (float.IsInfinity(_pinch.velocity.x) || float.IsNegativeInfinity(_pinch.velocity.x) || float.IsNaN(_pinch.velocity.x)
                    || float.IsInfinity(_pinch.velocity.y) || float.IsNegativeInfinity(_pinch.velocity.y) || float.IsNaN(_pinch.velocity.y)
                    || _pinch.velocity.x == 0 || _pinch.velocity.y == 0
                    )
                {
                    isPinchAni = false;
                    Application.targetFrameRate = 30;
                    return;
                }
                Vector2 velocity;
                velocity.x = _pinch.velocity.x;
                velocity.y = _pinch.velocity.y;
                velocity *= 0.02f;

                float t = Time.unscaledDeltaTime;
                float f = (Time.unscaledTime - _pinch._time) * 60 - 1;
                if (f > 1)
                    velocity *= Mathf.Pow(0.933f, f);

                velocity = Vector2.Lerp(velocity, Vector2.zero, t * 0.1f);
                float readDelta = Mathf.Clamp(_camera_go.orthographicSize - velocity.x, scale_min_z, scale_max_z);

                _camera_go.orthographicSize = readDelta;
                FindUpperCorners();

                if (Mathf.Abs(velocity.x) <= 0.01f && Mathf.Abs(velocity.y) <= 0.01f)
                {
                    isPinchAni = false;
                    Application.targetFrameRate = 30;
                }
            }
            if (selfmove_time > 0)
            {
                selfmove_time -= temp_time;
            }
        }
    }

    #region 健壮性测试
    private int getMainUISelect()
    {
        int mselect = -1;
        try
        {
            mselect = int.Parse(LuaFramework.Util.CallMethod("MainUi", "GetChangerSceneId", "")[0].ToString());
        }
        catch (System.Exception)
        {
        }
        return mselect;
    }
    #endregion
    #region 空格+左键移动地图
    float getScaleJudge(Vector2 _old_pos_1, Vector2 _old_pos_2, Vector2 _new_pos_1, Vector2 _new_pos_2)
    {
        float dis_old = Mathf.Sqrt(Mathf.Pow(_old_pos_1.x - _old_pos_2.x, 2) + Mathf.Pow(_old_pos_1.y - _old_pos_2.y, 2));
        float dis_new = Mathf.Sqrt(Mathf.Pow(_new_pos_1.x - _new_pos_2.x, 2) + Mathf.Pow(_new_pos_1.y - _new_pos_2.y, 2));
        if (dis_old < dis_new)
        {
            return 1;
        }
        else if (dis_old > dis_new)
        {
            return -1;
        }
        return 0;
    }

    #endregion
    #region 系数-判断只能自动拉回地图
    void setJudgeScaleZ()
    {
        if (_camera_go.orthographicSize > scale_max_z)
        {
            _camera_go.orthographicSize = scale_max_z;
        }
        else if (_camera_go.orthographicSize < scale_min_z)
        {
            _camera_go.orthographicSize = scale_min_z;
        }
        scale_number = scale_min_z / (_camera_go.orthographicSize);
    }
    #endregion
    //开启建造状态移动地图
    #region 模拟按键移动相机
    void setCursorMove(Vector3 _pos)
    {
        if (camera_type != FarmCameraType.Camera_MoveBuild)
        {
            return;
        }
        float horizont = 0, vertical = 0;
        posTag = 0;
        if (_pos.y > Screen.height - border_height)
        {
            posTag |= topTag;//靠近上边缘
        }
        if (_pos.x < border_width)
        {
            posTag |= leftTag;//靠近左边缘
        }
        if (_pos.y < border_height)
        {
            posTag |= botTag;//靠近下边缘
        }
        if (_pos.x > Screen.width - border_width)
        {
            posTag |= rightTag;//靠近右边缘
        }
        switch (posTag)
        {
            case 0:
                {
                    return;
                }
            case 1://右
                {
                    horizont = horizontalMoveSpeed;
                    break;
                }
            case 2://下
                {
                    vertical = -verticalMoveSpeed;
                    break;
                }
            case 3://右下
                {
                    horizont = horizontalMoveSpeed;
                    vertical = -verticalMoveSpeed;
                    break;
                }
            case 4://左
                {
                    horizont = -horizontalMoveSpeed;
                    break;
                }
            case 6://左下
                {
                    horizont = -horizontalMoveSpeed;
                    vertical = -verticalMoveSpeed;
                    break;
                }
            case 8://上
                {
                    vertical = verticalMoveSpeed;
                    break;
                }
            case 9://上右
                {
                    horizont = horizontalMoveSpeed;
                    vertical = verticalMoveSpeed;
                    break;
                }
            case 12://上左
                {
                    horizont = -horizontalMoveSpeed;
                    vertical = verticalMoveSpeed;
                    break;
                }
        }
        horizont *= move_speed * Time.deltaTime;
        vertical *= move_speed * Time.deltaTime;
        this.transform.Translate(horizont, vertical, 0);
    }

    #endregion
    #region 控制 camera 组件
    void Start()
    {
        if (!theCamera)
        {
            theCamera = Camera.main;
            tx = theCamera.transform;
        }
    }

    void FindUpperCorners()
    {
        GetCorners(theCamera.orthographicSize);
    }
    #endregion
    #region 其他
    void GetCorners(float distance)
    {
        var aspect = theCamera.aspect;
        var halfHeight = distance;
        var halfWidth = halfHeight * aspect;

        corners_leftup = this.tx.position - (tx.right * halfWidth);
        corners_leftup += tx.up * halfHeight;
        corners_leftup += tx.forward * distance;

        corners_rightdown = this.tx.position + (tx.right * halfWidth);
        corners_rightdown -= tx.up * halfHeight;
        corners_rightdown += tx.forward * distance;

        if (corners_rightdown.x > rect_margin_list[1].position.x)
        {
            margin_temp_v3 = rect_margin_list[1].position;
            margin_temp_v3 -= tx.forward * distance;
            margin_temp_v3 += tx.up * halfHeight;
            margin_temp_v3 -= tx.right * halfWidth;
            tx.position = new Vector3(margin_temp_v3.x, tx.position.y, tx.position.z);
        }
        if (corners_rightdown.y < rect_margin_list[1].position.y)
        {
            margin_temp_v3 = rect_margin_list[1].position;
            margin_temp_v3 -= tx.forward * distance;
            margin_temp_v3 += tx.up * halfHeight;
            margin_temp_v3 -= tx.right * halfWidth;
            tx.position = new Vector3(tx.position.x, margin_temp_v3.y, tx.position.z);
        }
        if (corners_leftup.x < rect_margin_list[0].position.x)
        {
            margin_temp_v3 = rect_margin_list[0].position;
            margin_temp_v3 -= tx.forward * distance;
            margin_temp_v3 -= tx.up * halfHeight;
            margin_temp_v3 += tx.right * halfWidth;
            tx.position = new Vector3(margin_temp_v3.x, tx.position.y, tx.position.z);
        }

        if (corners_leftup.y > rect_margin_list[0].position.y)
        {
            margin_temp_v3 = rect_margin_list[0].position;
            margin_temp_v3 -= tx.forward * distance;
            margin_temp_v3 -= tx.up * halfHeight;
            margin_temp_v3 += tx.right * halfWidth;
            tx.position = new Vector3(tx.position.x, margin_temp_v3.y, tx.position.z);
        }
    }
    //移动视野范围 是否缓动运动
    public void MoveLenSwitch(Vector3 vv, bool haveRate = true)
    {
        if (vv == Vector3.one)
        {
            return;
        }
        LuaFramework.Util.CallMethod("MainUi", "OnTouchMoveMap");
        mTargetPos = new Vector3(vv.x, vv.y, base.transform.position.z);//不改变Z轴
        if (Math.Abs((mTargetPos - this.gameObject.transform.position).magnitude) > 0.3f)//在启动摄像机稍微移动一点是为了卡住加载的图，附加库存（一个x5左右的数值）
        {
            if (haveRate == true)
                this.gameObject.transform.position = new Vector3(vv.x, vv.y, 0) + new Vector3(-0.01f * rate, 0.01f * rate, this.gameObject.transform.position.z);
            else
                this.gameObject.transform.position = new Vector3(vv.x, vv.y, this.gameObject.transform.position.z);
        }
        if (follow_go == null)
        {
            setJudgeScaleZ();
            FindUpperCorners();
        }
        selfmove_time = selfmove_max;//selfmove_time不能小于0.
    }
    //设置相机设置移动
    public void setMyCameraPos()
    {
        setCameraPos = this.gameObject.transform.position;
    }
    //重置相机位置
    public void resetMyCameraPos()
    {
        this.gameObject.transform.position = setCameraPos;
    }
    public void resetInitCameraPos()
    {
        this.gameObject.transform.position = initCameraPos;
        selfmove_time = selfmove_max;//selfmove_time不能小于0.
    }
    //移动相机到某地 speed速度 callback回调 _waittime回调时间
    public void MoveSmooth(Vector3 vv, float speed, LuaFunction callback, float _waittime = 0)
    {
        if (vv == Vector3.one)
        {
            if (callback != null)
            {
                callback.Call();
            }
            return;
        }

        LuaFramework.Util.CallMethod("MainUi", "OnTouchMoveMap");
        mMoving = true;
        selfmove_time = selfmove_max;//selfmove_time不能小于0.
        mTargetcallback = callback;
        mTargetPos = new Vector3(vv.x, vv.y, base.transform.position.z);//不改变Z轴
        //距离
        Vector3 dirU = (mTargetPos - this.gameObject.transform.position);

        if (Math.Abs((dirU).magnitude) <= 0.3f)//在启动摄像机稍微移动一点是为了卡住加载的图，附加库存（一个x5左右的数值）
        {
            mMoving = false;
            if (callback != null)
            {
                callback.Call();
            }
        }
        else
        {
            PlayerPrefs.SetInt("manmanmove", 1);
            Application.targetFrameRate = 60;
            mDuration = (dirU).magnitude / speed;
            mDuration = float.Parse(mDuration.ToString("#0.000"));
            mTargetSpeedPos = (dirU) / mDuration;
            //N位小数，
            mTargetSpeedPos = new Vector3(float.Parse(mTargetSpeedPos.x.ToString("#0.000")), float.Parse(mTargetSpeedPos.y.ToString("#0.000")), mTargetSpeedPos.z);
            addmTargetSpeedPos = mTargetSpeedPos * temp_mDuration;
            base.gameObject.transform.position = new Vector3(float.Parse(base.gameObject.transform.position.x.ToString("#0.000")), float.Parse(base.gameObject.transform.position.y.ToString("#0.000")), base.gameObject.transform.position.z);
        }
    }

    public void setFollowMoveObj(Transform _go, float speed, bool _is)
    {
        LuaFramework.Util.CallMethod("MainUi", "OnTouchMoveMap");
        if (_is == true)
        {
            follow_go = _go;
            mMoving = true;
            move_timenumber = speed;
        }
        else
        {
            mMoving = false;
            PlayerPrefs.SetInt("manmanmove", 0);
            follow_go = null;
        }

    }

    public Vector3 getToCameraPosition(Vector3 _form)
    {
        if (_form == Vector3.one)
        {
            return Vector3.zero;
        }
        Vector3 _v3 = _camera_go.WorldToScreenPoint(_form);

        _v3 = _ui_camera_go.ScreenToWorldPoint(_v3);
        return new Vector3(_v3.x, _v3.y, 0);
    }

    public Vector2 getToScreenPosition(Vector3 _form)
    {
        Vector3 _v3 = _ui_camera_go.WorldToScreenPoint(_form);

        return new Vector3(_v3.x, _v3.y, 0);
    }
    public void sendInputEnd(string _msg_btn)
    {

    }

    void OnDestroy()
    {
        DelTouchEvent();
    }
    #endregion
}
