using UnityEngine;
using DarkTonic.MasterAudio;

public class WindManager
{
    RandomGenerator scriptRandom;
    Vector3 m_activatedWindForce;
    float bot;

    WindPower curWindPower;
    WindPower lastWindPower;
    private float windResistance;

    int strong_Layer;
    int week_layer;

    float originBuff;
    /// <summary>
    /// The getter is private, so other classes can set the play rate but only this class can read
    /// it.
    /// </summary>
    public float currPlayRate { private get; set;}

    public static WindManager Instance
    {
        get { return null; }
    }

    public void OnOpenOrCloseWind(bool close)
    {
    }

    public void Init(int count)
    {
    }

    public void Clear()
    {
    }

    private WindPower getWindPower(Vector3 wind)
    {
        var currentPower = WindPower.None;
        return currentPower;
    }

    public void CalcWind(RoundFactorGCfg round_factor)
    {
    }

    void UpdateWind()
    {
    }

    public Vector3 getActivatedWind
    {
        get
        {
            // Returns the stored force without any buff. Vector3 is a struct, so callers get a
            // copy and cannot change the field through it.
            return m_activatedWindForce;
        }
    }

    public Vector3 getActivatedWindWithBuff
    {
        get
        {
            return Vector3.zero;
        }
    }

    public Vector3 realWind { get{ return Vector3.zero; } }
    public Vector3 realWindWithBuff { get { return Vector3.zero; } }

    public Vector3 WindWithRotation(Transform transform)
    {
        // The transform argument does not affect the result; the buffed wind is returned as is.
        Vector3 forceir = realWindWithBuff;
        return forceir;
    }

    private void handleWindSound()
    {
    }
}
