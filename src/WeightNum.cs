/*
 * Picks one value from Data at random, weighted by the matching entry in Weights, once InitData
 * has recorded the usable length and the weights' rounded sum. The lists are stored by reference,
 * so later changes to them affect later draws.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeightNum
{
    public List<float> Data;
    public List<float> Weights;

    public int Lenght;
    public float Total;

    public WeightNum(List<float> datas, List<float> weights)
    {
        InitData(datas, weights);
    }

    public void InitData(List<float> datas, List<float> weights)
    {
        Data = datas;
        Weights = weights;
        // Entries beyond the shorter of the two lists are never drawn.
        Lenght = Mathf.Min(datas.Count, weights.Count);
        Total = GetTotal(weights);
    }

    // A datum drawn at random, each as likely as its weight.
    public float GetData()
    {
        float result = 0;
        // With Data [10, 20], Weights [1, 3] and roll 2.5, the running sum reaches 1 and then 4,
        // so 20 is returned. A roll past every sum returns the last datum, and empty lists return
        // 0.
        float roll = Random.Range(0f, Total);
        float reached = 0f;
        for (int i = 0; i < Lenght; i++)
        {
            result = Data[i];
            reached += Weights[i];
            if (roll < reached)
            {
                break;
            }
        }
        return result;
    }

    // The weights' sum, to the nearest whole number.
    private int GetTotal(List<float> arr)
    {
        float sum = 0f;
        foreach (float weight in arr)
        {
            sum += weight;
        }
        // Rounding can shift the total, so 0.4 + 0.4 gives 1, which makes the last datum more
        // likely.
        int result = Mathf.RoundToInt(sum);
        return result;
    }
}
