/*
 * Holds a sprite list and a target Image for frame-by-frame playback. FixedUpdate calls Play on
 * every physics step; Play only refreshes isPlay from the loop rule, and Stop only sets IsStop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// 序列帧动画
/// </summary>
public class SequenceOfFramesAni : MonoBehaviour {
    [SerializeField] List<Sprite> mSequenceSprite;

    bool isPlay;
    int curIndex;
    [SerializeField] Image mImage;
    public float intervals;
    float timer = 0;
    public bool AutoPlay;
    bool IsStop = false;
    [Tooltip("动画正向播放次数（-1为无限）")]
    public int loopTimes = -1;
    int loopCount = 0;
    /// <summary>
    /// With loopTimes 3, this stays true for loopCount 0, 1 and 2.
    /// </summary>
    bool IsLoop => (loopTimes == -1 || loopCount < loopTimes);
    int count => mSequenceSprite.Count;
    void Start() {
    }

    void FixedUpdate() {
        Play();
    }

    public void Play() {
        isPlay = IsLoop;
    }
    public void Stop() {
        IsStop = true;
    }
}
