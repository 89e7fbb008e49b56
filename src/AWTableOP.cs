using System;
using System.Collections.Generic;
using UnityEngine;
using VELVEREN.Sound;

// The sound table: one row a SoundEnum name (Resources/Config/SoundTable.csv, "name,path,layer,volume"
// lines), giving the clip under Resources/Sound, its LayerType bits and its volume in percent.
public class AWTableOP : Singleton<AWTableOP>
{
    public class SoundData
    {
        public int ID;
        public string path;
        public int layer;
        public int volume;
    }

    private Dictionary<int, SoundData> sounds;

    // The row of a sound id, or null when the table lacks it.
    public SoundData Sound(int ID)
    {
        if (sounds == null)
        {
            sounds = new Dictionary<int, SoundData>();
            foreach (string line in Resources.Load<TextAsset>("Config/SoundTable").text.Split('\n'))
            {
                string[] cells = line.Trim().Split(',');
                SoundEnum se;
                if (cells.Length == 4 && Enum.TryParse(cells[0], out se))
                    sounds[(int)se] = new SoundData { ID = (int)se, path = cells[1], layer = int.Parse(cells[2]), volume = int.Parse(cells[3]) };
            }
        }
        SoundData data;
        sounds.TryGetValue(ID, out data);
        return data;
    }
}
