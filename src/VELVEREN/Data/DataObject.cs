namespace VELVEREN.Data
{
    // Base of the data kept in local files.
    public class DataObject
    {
    }
}
