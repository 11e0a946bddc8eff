/*
 * Starts the framework through AppFacade, watches Escape/Home for an exit confirmation, and
 * forwards quit, pause and resume events to the SDK and to the Lua models.
 */
using UnityEngine;

namespace LuaFramework{
    public class Main : MonoBehaviour
    {
        void Start(){
            AppFacade.Instance.StartUp();
        }

        void Update()
        {
            EixtDetection();
        }

        bool isPause = false;
        bool isFocus = false;
        float time_Focus = 0.0f;
        float temp_count = 0.0f;
        bool is_timing = false;

        /// <summary>
        /// The first press starts a timer. A second press within 4 seconds opens the quit prompt; a
        /// later press only restarts the timer. For example, presses at 10.0 and 13.5 open the
        /// prompt, while a press at 15.0 would restart timing at 15.0. Cancelling the prompt clears
        /// the timer.
        /// </summary>
        public void EixtDetection()
        {

            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
            {
                if (!is_timing)
                {
                    temp_count = Time.time;
                    is_timing = true;
                }
                else
                {
                    if (Time.time - temp_count <= 4)
                    {
                        Util.CallMethod("PlayerModel", "ShowMultiPanel1", "提示", "是否退出游戏？", new System.Action(() => {
                            // Refreshes the building notifications before quitting.
                            Util.CallMethod("BuildingModel", "RefreshBuildingNotificationList");
                            Application.Quit();
                        }), new System.Action(() => {
                            temp_count = 0f;
                            is_timing = false;
                        }));
                    }
                    else
                    {
                        temp_count = Time.time;
                    }

                }


            }


        }

        private void OnEnable()
        {
            isPause = false;
            isFocus = false;
        }

        void OnApplicationQuit()
        {
            // Sends the logout request with argument 2 and schedules the new-player notification.
            Util.CallMethod("SettingModel", "C2SLogOutReq", 2);
            Util.CallMethod("NotificationManager", "NewPlayerNotifiction");
        }

        void OnApplicationFocus(bool hasFocus)
        {
            isFocus = hasFocus;
        }

        void OnApplicationPause(bool pauseStatus)
        {
            isPause = pauseStatus;
            // The SDK is told about every pause and resume. Only when a UserId is set does
            // PlayerModel.SoketDisconnect get 101 on pause and 100 on resume.
            if (isPause)
            {
                SDKManager.m_instance.UMOnPause();

                if (!string.IsNullOrEmpty(AppConst.UserId))
                {
                    Util.CallMethod("PlayerModel", "SoketDisconnect", 101);
                }
            }
            else
            {
                SDKManager.m_instance.UMonResume();
                if (!string.IsNullOrEmpty(AppConst.UserId))
                {
                    Util.CallMethod("PlayerModel", "SoketDisconnect", 100);
                }
            }

        }
    }
}
