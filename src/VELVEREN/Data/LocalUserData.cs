namespace VELVEREN.Data
{
    // The local file's data: the device's user.
    public class LocalUserData : DataObject
    {
        public LocalUser user;
    }
}
