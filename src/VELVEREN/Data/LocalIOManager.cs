using System;
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace VELVEREN.Data
{
    // Reads and writes the game's local files under the persistent data folder.
    public class LocalIOManager
    {
        private string UserPath
        {
            get { return Path.Combine(Application.persistentDataPath, "localuser.json"); }
        }

        // null when the file does not exist.
        public StreamReader getConfigFile(string path)
        {
            return File.Exists(path) ? new StreamReader(path) : null;
        }

        // The config, or null when its version file holds no newer version.
        public T getLocalConfig<T>() where T : ConfigBase
        {
            T config = (T)Activator.CreateInstance(typeof(T));
            return config.loadFromConfig() ? config : null;
        }

        // Configs that came in asset bundles are unpacked into the same config folder.
        public T getABConfig<T>() where T : ConfigBase
        {
            return getLocalConfig<T>();
        }

        public LocalUser readUserData()
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
            return File.Exists(UserPath) ? JsonConvert.DeserializeObject<LocalUser>(File.ReadAllText(UserPath), settings) : new LocalUser();
        }

        // Written on the host's next frame, or at once without a host; then the job is finished.
        public void asyncSaveUserData(LocalUser user, IOFinishJob job, MonoBehaviour host)
        {
            string json = JsonConvert.SerializeObject(user);
            if (host == null)
            {
                writeUserData(json, job);
            }
            else
            {
                host.StartCoroutine(saveLater(json, job));
            }
        }

        private IEnumerator saveLater(string json, IOFinishJob job)
        {
            yield return null;
            writeUserData(json, job);
        }

        private void writeUserData(string json, IOFinishJob job)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(UserPath));
            File.WriteAllText(UserPath, json);
            job.Finish();
        }
    }
}
