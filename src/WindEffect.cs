/*
 * A MonoBehaviour with a constant wind force of 2 and a field for wind particles; its coroutine
 * waits one frame, then ends.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using DragonBones;
using Facebook.Unity;
using static UnityEngine.ParticleSystem;
using DG.Tweening;

public class WindEffect : MonoBehaviour
{
    private const float REV_WIND_FORCE = 2f;
    private ParticleSystem[] windParticles;

    void Awake()
    {
    }

    void Start()
    {
    }

    IEnumerator coEffectOnWind()
    {
        yield return null;
    }
}
