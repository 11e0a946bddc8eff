/// <summary>
/// A static holder for a device identifier string, null until assigned.
/// </summary>
public static class CertificationUtil
{
    public static string DeviceID;
}
