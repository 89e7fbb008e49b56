using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each Data entry goes with the weight at the same index in Weights.
/// </summary>
public class WeightNum
{
    public List<float> Data;
    public List<float> Weights;

    public int Lenght;
    public float Total;

    public void InitData(List<float> datas, List<float> weights) { }

    public float GetData()
    {
        float result = 0;
        return result;
    }

    private int GetTotal(List<float> arr)
    {
        int result = 0;
        return result;
    }
}
