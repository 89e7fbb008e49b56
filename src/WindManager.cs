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

    // Wind above this force blows strong.
    public const float STRONG_WIND = 5f;

    private static WindManager instance;
    private bool windClosed;

    public static WindManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new WindManager();
            }
            return instance;
        }
    }

    // A closed wind (a mate's skill) no longer pushes shots: the round drawn next is calm, then the wind opens.
    public void OnOpenOrCloseWind(bool close)
    {
        windClosed = close;
    }

    // A new battle: calm, its winds drawn from the seed `count`.
    public void Init(int count)
    {
        scriptRandom = new RandomGenerator(count);
        m_activatedWindForce = Vector3.zero;
        curWindPower = WindPower.None;
        lastWindPower = WindPower.None;
        windClosed = false;
    }

    public void Clear()
    {
    }

    private WindPower getWindPower(Vector3 wind)
    {
        var currentPower = WindPower.None;
        if (wind.magnitude > STRONG_WIND)
            currentPower = WindPower.Strong;
        else if (wind.magnitude > 0)
            currentPower = WindPower.Weak;
        return currentPower;
    }

    // The round's wind: it blows in WindRate percent of the rounds, with a force from
    // MinWindPower to MaxWindPower, from any side over the ground; a direction of 0 blows toward
    // the player (0,0,-1).
    public void CalcWind(RoundFactorGCfg round_factor)
    {
        m_activatedWindForce = Vector3.zero;
        if (windClosed)
        {
            windClosed = false;
        }
        else if (scriptRandom.next(100) < round_factor.WindRate)
        {
            float power = scriptRandom.next(round_factor.MinWindPower, round_factor.MaxWindPower + 1);
            float angle = scriptRandom.next(360) * Mathf.Deg2Rad;
            m_activatedWindForce = new Vector3(Mathf.Sin(angle), 0, -Mathf.Cos(angle)) * power;
        }
        lastWindPower = curWindPower;
        curWindPower = getWindPower(m_activatedWindForce);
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

    public Vector3 realWind { get{ return windClosed ? Vector3.zero : m_activatedWindForce; } }
    // The wind a shot feels: what the player's wind resistance (and the wind talent) leaves of it.
    public Vector3 realWindWithBuff { get { return realWind * (1f - windResistance - TalentModel.Instance.GetTalentValue(5)); } }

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
