using UnityEngine;

// The gold heaped up for the gold box, saved in PlayerPrefs.
public class MoneyManager
{
    public class HeapValue
    {
        public int CurrentValue
        {
            get { return PlayerPrefs.GetInt("MaxHeap", 0); }
            set { PlayerPrefs.SetInt("MaxHeap", value); }
        }
    }

    public HeapValue MaxHeap = new HeapValue();
}
