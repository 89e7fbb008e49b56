using System.Collections;
using System.Linq;
using UnityEngine;

namespace VELVEREN.Data
{
    public partial class DataCore
    {
        public DataCore()
        {
            ioMgr = new LocalIOManager();
        }

        // Makes every data proxy of the game (the classes marked [Modle]) on the next frame.
        private IEnumerator LoadDataResource(MonoBehaviour root)
        {
            yield return null;
            Initialize(typeof(DataCore).Assembly.GetTypes().Where(t => t.IsDefined(typeof(ModleAttribute), false)).ToList());
        }
    }
}
