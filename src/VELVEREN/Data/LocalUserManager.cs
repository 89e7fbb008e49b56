namespace VELVEREN.Data
{
    // The device's local users; PlayerProxy reaches its user through LocalUserData.
    public class LocalUserManager
    {
    }
}
