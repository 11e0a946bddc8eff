/// <summary>
/// Share kinds and a start state, passed together to Util.RecordKeyPoint.
/// </summary>
public enum KeyPointType
{
    share,
    shareText,
    shareImage,
    shareUrl,
}

public enum KeyPointState
{
    start,
}
