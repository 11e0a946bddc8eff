namespace LuaFramework
{
    /// <summary>
    /// Values shared by the SDK bridge, the launcher and the login screen.
    /// </summary>
    public static class AppConst
    {
        public static string UserId;
        public static bool isFirstLogin = false;
        /// <summary>1 a release package; 2 and 3 test packages.</summary>
        public static int PackageState = 1;

        public static string DeviceID;
        public static string IDFA;
        public static int FormId;
        public static string UA;
        public static string MODEL;
        public static string SplashInfo;
        public static string MacAddress;
        public static string IMSI;
        public static string SerialNumber;
        public static string AliyunDeviceID;
        public static string GeTuicid;
        public static string PhoneVendor;
        public static string PhoneModel;
        public static bool IsNotchFlag;
        public static int IsNotch;
    }
}
