/// <summary>
/// Names five camera modes; their values run 0 to 4 in order.
/// </summary>
public enum FarmCameraType
{
    Camera_Free,
    Camera_MoveGift,
    Camera_Production,
    Camera_LockScreen,
    Camera_MoveBuild,
}
