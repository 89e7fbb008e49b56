using System;

namespace AW.Conf
{
    // The game's config tables: read into DataManager on the first Init; each Init then reports they are read.
    public class TD
    {
        public static readonly TD Instance = new TD();

        public void Init(Action onRead, Action onFirstRead)
        {
            if (DataManager.Instance.csvData == null)
            {
                DataManager.Instance.InitData();
                onFirstRead();
            }
            onRead();
        }
    }
}
