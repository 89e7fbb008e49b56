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

    // A new battle: calm, its winds drawn from the seed `count`; the player's mate with the wind
    // resistance skill takes its share off every wind.
    public void Init(int count)
    {
        scriptRandom = new RandomGenerator(count);
        Clear();
        windClosed = false;
        quarolio.GameMateDefine mate = quarolio.DBManager.Instance.Tables.GetGameMateByID(DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect);
        windResistance = mate != null && mate.mateSkillType == (int)Global.MateSkillType.AddWindResistance ? mate.skillResult : 0f;
    }

    // Calm again.
    public void Clear()
    {
        m_activatedWindForce = Vector3.zero;
        curWindPower = WindPower.None;
        lastWindPower = WindPower.None;
    }

    // The round factors of a field's group (Config/RoundFactorG): the row of the round, calm when
    // the group has none.
    public static RoundFactorGCfg GetRoundFactor(quarolio.FieldDataDefine field, int round)
    {
        if (roundFactors == null)
        {
            roundFactors = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<RoundFactorGCfg>>(Resources.Load<TextAsset>("Config/RoundFactorG").text);
        }
        return roundFactors.Find(r => field != null && r.GroupID == field.RoundFactorGroupID && r.Round == round) ?? new RoundFactorGCfg();
    }

    private static System.Collections.Generic.List<RoundFactorGCfg> roundFactors;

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
        UpdateWind();
    }

    // The new wind's strength, and its sound.
    void UpdateWind()
    {
        lastWindPower = curWindPower;
        curWindPower = getWindPower(m_activatedWindForce);
        handleWindSound();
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
            return m_activatedWindForce * (1f - windResistance);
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
