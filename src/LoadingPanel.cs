/*
 * Drives the Loading scene's progress bar. Start begins an async load of
 * LoadingGlobal.Instance.nextSceneName with scene activation held back. Each LateUpdate eases the
 * bar's fill toward the load progress, places the cow along the bar and widens the cover image.
 * When the fill reaches 100 percent, LateUpdate lets the new scene activate. A tip line is
 * refreshed from Lua every five seconds, and SetCurEvent shows status messages in a text that
 * starts hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LuaFramework;

public class LoadingPanel : MonoBehaviour {

    //滑条
    public Image loadingSlider;
    //牛
    public GameObject loadingCow;

    /***** 算参数 参数配置   *****/
    // 滑动条 长度 
    float loadingSlider_width;

    // 牛的长度 
    float loadingCow_width;
    // 滑动速度
    public float loadingSpeed = 1.0f;

    //进度条
    float targetValue;

    float loadingTime_max = 0.3f; // 正常每秒增加的动画值
    float loadingTime_count;

    int loadingNum_count;

    private AsyncOperation operation;

    //更换提示语
    public Text TipLogin;

    //显示当初加载的数据
    public Text Cur_msg;

    //牛 左走一点
    private float adapt_loadingCow_pos = 6.0f;

    //加载 遮挡铁块
    public RectTransform newSliderImage;
    public float newSliderImage_width = 26.0f;

	void Start () {
        Cur_msg.gameObject.SetActive(false);
        //起始为空
         loadingSlider.fillAmount = 0.0f;
         loadingTime_count = 0.0f;
         loadingNum_count = 0;

        // These values feed the cow placement in LateUpdate: the bar width is padded by 5, and the
        // cow width stored here is half its sizeDelta.
        loadingSlider_width = loadingSlider.gameObject.GetComponent<RectTransform>().sizeDelta.x + 5;
        loadingCow_width = loadingCow.GetComponent<RectTransform>().sizeDelta.x * 0.5f;

        if (SceneManager.GetActiveScene().name == "Loading")
        {
            // The coroutine belongs to WWWHelper.Instance, so it follows that object's lifetime
            // rather than this panel's.
            WWWHelper.Instance.StartCoroutine(AsyncLoading());
        }

        // First tip after 0.5 seconds, then one every 5 seconds.
        InvokeRepeating("changeLoadingTip", 0.5f, 5);
	}

    private void changeLoadingTip(){

        // Calls the Lua function Game.GetLoginTip; a null or empty result leaves the current tip
        // unchanged.
        object[] result = Util.CallMethod("Game", "GetLoginTip");
        if (result != null && result.Length > 0)
        {
            TipLogin.text = "提示：" + result[0];
        }
    }

    private IEnumerator AsyncLoading()
    {
        operation = SceneManager.LoadSceneAsync(LoadingGlobal.Instance.nextSceneName);
        // With activation off, Unity holds progress at 0.9 and does not finish until LateUpdate
        // sets allowSceneActivation to true.
        operation.allowSceneActivation = false;

        yield return operation;
        while (!operation.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return null;
        yield return null;
        yield return null;
    }
    
    void LateUpdate() {

        // Without a load (a scene not named Loading) the bar aims for where it is.
        targetValue = operation != null ? operation.progress : loadingSlider.fillAmount;
		// Progress stalls at 0.9 while activation is held back, so 0.9 is treated as complete to
		// let the bar fill.
		if(operation != null && operation.progress >= 0.9f){
			targetValue = 1.0f;
		}
        //loading进度条
        if (targetValue != loadingSlider.fillAmount) {
            //平滑过渡，丢帧或者网络卡顿，进度条不会忽然暴涨、暴跌，Mathf.Lerp是平滑过渡
            loadingSlider.fillAmount = Mathf.Lerp(loadingSlider.fillAmount, targetValue , Time.deltaTime * loadingSpeed);

            // Lerp only approaches its target, so the fill snaps once it is within 0.01. Without
            // the snap it would never reach exactly 1 and the 100 percent check below would not
            // pass.
            if (Mathf.Abs(loadingSlider.fillAmount - targetValue) < 0.01f) {
                loadingSlider.fillAmount = targetValue;
            }
        }

        // Example with a padded width of 505, half-cow 50 and shift 6. Fill 0.05 gives 25.25, less
        // than 50, so the cow is pinned at -252.5 + 50 + 6 = -196.5. Fill 0.3 gives (0.3 - 0.5) *
        // 505 + 6 = -95.
        if (loadingSlider.fillAmount < 0.5f) // 前一半
        {
            if ((loadingSlider.fillAmount * loadingSlider_width) < loadingCow_width){
                //矫正 前一半牛 立刻到位
                loadingCow.transform.localPosition = new Vector3(-0.5f * loadingSlider_width + loadingCow_width + adapt_loadingCow_pos, loadingCow.transform.localPosition.y, 0);
            }else{
                loadingCow.transform.localPosition = new Vector3( ((loadingSlider.fillAmount - 0.5f) * loadingSlider_width) + adapt_loadingCow_pos , loadingCow.transform.localPosition.y, 0);
            }    
        }else{
                 // Once the cow reaches the right limit, the padded half-width minus the half-cow,
                 // it is held there. With 505 and 50 that limit is 202.5.
                 if (loadingCow_width != 0.0f && (loadingCow.transform.localPosition.x >= (loadingSlider_width * 0.5f - loadingCow_width))) {
                     loadingCow.transform.localPosition = new Vector3((loadingSlider_width * 0.5f - loadingCow_width), loadingCow.transform.localPosition.y, 0);
                 }else if ((loadingSlider.fillAmount * loadingSlider_width * 0.5f) > (loadingSlider_width * 0.5f - loadingCow_width * 0.5f)) {
                    loadingCow.transform.localPosition = new Vector3((0.5f * loadingSlider_width - loadingCow_width + adapt_loadingCow_pos), loadingCow.transform.localPosition.y, 0);
                 }
                 else {
                     loadingCow.transform.localPosition = new Vector3(((loadingSlider.fillAmount - 0.5f) * loadingSlider_width + adapt_loadingCow_pos), loadingCow.transform.localPosition.y, 0);
                 }

        }

        // The cover keeps a minimum width of 26 until the filled length passes it, then matches
        // the filled length. With 505, fill 0.05 gives 25.25, so the cover stays at 26.
        if ((loadingSlider.fillAmount * loadingSlider_width) <= newSliderImage_width) {
            newSliderImage.sizeDelta = new Vector2(newSliderImage_width, newSliderImage.rect.height);
        } else {
            // 显示数值 不用管控制大小
            newSliderImage.sizeDelta = new Vector2(((loadingSlider.fillAmount) * loadingSlider_width), newSliderImage.rect.height);
        }

        //进度条满了的时候跳转
        if (((int)(loadingSlider.fillAmount * 100)) == 100) {

            operation.allowSceneActivation = true; 

            Cur_msg.text = "";

            Application.targetFrameRate = 30;
        }
	}

    /// <summary>
    /// Reveals the message text, which Start hid, the first time a message arrives.
    /// </summary>
    public void SetCurEvent(string msg){

        if(!Cur_msg.gameObject.activeSelf){
            Cur_msg.gameObject.SetActive(true);
        }
        
        Cur_msg.text = msg;
    }
}
