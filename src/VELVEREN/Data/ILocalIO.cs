/*
 * Declares saving, appending and reading a DataObject in local files, each with a crypto flag on
 * by default.
 */
namespace VELVEREN.Data
{
    public interface ILocalIO<T> where T : DataObject
    {
        bool WriteToLocalFileSystem(T toBeSaved, bool crypto = true);
        bool AppendToLocalFileSystem(T toBeSaved, bool crypto = true);
        T ReadFromLocalFileSystem(T tobeLoaded, bool decrypto = true);
    }
}
