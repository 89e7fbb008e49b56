/*
 * Drives the ring-shaped charge indicator of a shot. OnPrepareShoot arms it with the seconds one
 * ring takes and plays a charge sound. While the ShootView's startPrepareShoot flag holds, Update
 * advances a timer and each frame PlayRotateAni starts a short tween that fills and turns the
 * rings under parentTrans, the current ring partly and earlier ones fully. When the flag drops,
 * Update clears the counters and fades the charge sound, and OnCancelPrepare runs one last pass
 * that hides goPoint. The view's isPlayChargeBallSound flag, set here and by OnPrepareShoot, keeps
 * a second charge sound from starting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIProgressTip : MonoBehaviour {
    /// <summary>
    /// Takes the ShootView from the parent when none was set in the inspector, so the first read
    /// needs that parent component.
    /// </summary>
    bool Open
    {
        get
        {
            if (view == null)
                view = transform.parent.GetComponent<ShootView>();

            return view.startPrepareShoot;
        }
    }

    private float timer = 0;

    private bool startTiming = false;

    //时间节点
    private float length = 0;

    public Transform parentTrans;

    public GameObject goPoint;

    /// <summary>
    /// One Image per ring; OnPrepareShoot and PlayRotateAni index it by the child index of
    /// parentTrans, so the two must line up.
    /// </summary>
    private List<Image> pointList = new List<Image>();

    private float progress = 0;

    int maxCount = 0;

    [SerializeField]
    private ShootView view;

    int maxValue = 0;

    // Use this for initialization
    void Awake () {
        OnInIt();
    }

    /// <summary>
    /// Makes maxCount - 1 clones of goPoint under parentTrans and keeps each clone's Image in
    /// pointList; with maxCount 0 none are made.
    /// </summary>
    void OnInIt()
    {
        if (maxCount != 0)
        {
            for (int i = 1; i < maxCount; i++)
            {
                GameObject go = Instantiate(goPoint, parentTrans);
                if (go != null)
                {
                    Image image = go.GetComponent<Image>();
                    if (image != null)
                        pointList.Add(image);
                }
            }
        }
    }

    // Update is called once per frame
    void Update () {
        // Idle: not preparing and nothing counted, so the reset work is not repeated every frame.
        if (!Open && timer == 0)
            return;

        if (startTiming)
        {
            if (Open)
            {
                timer += Time.deltaTime;
                // Past the ring length the timer keeps rising, but the rings are left as they are.
                if (timer >= length)
                    return;
                else
                {
                    if (progress > 0)
                        view.updateProgress(progress);

                    // A new tween starts here every frame, each one drawing the current timer.
                    PlayRotateAni(progress, false);

                    // Only one charge sound plays per preparation; the view's flag is shared with
                    // OnPrepareShoot.
                    if (!view.isPlayChargeBallSound)
                    {
                        TextMeshProManager textMeshProManager = TextMeshProManager.instance;

                        view.ball.keepSound = textMeshProManager.PlaySound(textMeshProManager.prepareShotSound);

                        view.isPlayChargeBallSound = true;
                    }
                }
            }
            else
            {
                // Preparing stopped: the counters are cleared and the kept charge sound is faded
                // out rather than cut.
                OnReset();
                TextMeshProManager.instance.ChangeSoundVolume(view.ball.keepSound, 0f, 0.2f);
            }
        }
        else
        {
            // Not armed yet: clears the counters and the sound flag so the next charge may start
            // its sound.
            OnReset();
            view.isPlayChargeBallSound = false;
        }
    }

    /// <summary>
    /// The sound follows myBoss.playerType: Success gets successChargeSound, any other type
    /// failChargeSound. A repeated call only updates length; the rings are reset only on the first
    /// call after OnReset.
    /// </summary>
    public void OnPrepareShoot(float length)
    {
        if (!view.isPlayChargeBallSound)
        {
            if (view.myBoss.playerType == eType.Success)
            {
                TextMeshProManager textMeshProManager = TextMeshProManager.instance;
                view.ball.keepSound = textMeshProManager.PlaySound(textMeshProManager.successChargeSound);
                view.isPlayChargeBallSound = true;
            }
            else
            {
                TextMeshProManager textMeshProManager = TextMeshProManager.instance;
                view.ball.keepSound = textMeshProManager.PlaySound(textMeshProManager.failChargeSound);
                view.isPlayChargeBallSound = true;
            }
        }


        this.length = length;

        if (!startTiming)
        {
            this.timer = 0;
            // Every ring child goes back to no rotation and no fill before counting starts.
            for (int i = 0; i < parentTrans.childCount; i++)
            {
                parentTrans.GetChild(i).transform.localRotation = UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0, 0, 0));
                pointList[i].fillAmount = 0;
            }

            startTiming = true;
        }
    }

    /// <summary>
    /// isCancel makes the tween's completion hide goPoint.
    /// </summary>
    public void OnCancelPrepare()
    {
        PlayRotateAni(progress, true);
    }

    private void OnReset()
    {
        timer = 0;
        progress = 0;
        
        startTiming = false;
    }

    /// <summary>
    /// Starts a 0.01 s tween whose update draws the rings for the current timer. count is the ring
    /// now filling: with length 2 and timer 3, tempTime is 1 and count is 2, so ring 0 is full and
    /// ring 1 half done. At an exact multiple of length tempTime is 0 and count drops to 0.
    /// </summary>
    void PlayRotateAni(float progress , bool isCancel)
    {
        float lengthTemp = length;
        goPoint.SetActive(false);

        LeanTween.value(0, 0, 0.01f).setOnUpdate((float t) =>
        {

            float tempTime = timer % lengthTemp;
            int count = tempTime > 0 ? (int)(timer / length) + 1 : 0;
            // A progress of 1 jumps to the last ring, maxCount - 1; a progress of 0 keeps the
            // count taken from the timer.
            if(progress == 0 || progress == 1)
                count = progress == 1 ? maxCount - 1 : count;

            // More rings wanted than there are children: nothing is drawn on this update.
            if (count > parentTrans.childCount)
                return;

            for (int i = 0; i < count; i++)
            {
                GameObject go = parentTrans.GetChild(i).gameObject;
                go.SetActive(true);
            }

            for (int j = 0; j < parentTrans.childCount; j++)
            {
                // GoNum is 360 when the ring's angle reads above 180, so the target angle stays on
                // the same side of the 0/360 wrap as the current one.
                int GoNum = parentTrans.GetChild(j).transform.localEulerAngles.z > 180 ? 360 : 0;

                // The ring being filled turns by tempTime/length of a full turn and fills from
                // progress to 1 in proportion: progress 0, length 2 and tempTime 0.5 give a fill
                // of 0.25 and a target angle of GoNum - 90. The break leaves later rings as they
                // are.
                if (j == (count - 1))
                {
                    if (progress == 0 || progress == 1)
                    {
                        if (timer > 0)
                        {
                            // maxValue grows by 1.5 times itself, capped at the view's
                            // EnergyMaxValue, so 10 becomes 25; at timer 0 it restarts at
                            // EnergyMaxValue minus ShootHaveCost.
                            if (maxValue < view.EnergyMaxValue)
                            {
                                maxValue = maxValue + (int)(maxValue * 1.5f);

                                if (maxValue >= view.EnergyMaxValue)
                                {
                                    maxValue = view.EnergyMaxValue;
                                }
                            }
                            else if (maxValue >= view.EnergyMaxValue)
                            {
                                maxValue = view.EnergyMaxValue;
                            }
                        }
                        else
                        {
                            maxValue = view.EnergyMaxValue - view.ShootHaveCost;
                        }
                    }

                    goPoint.SetActive(true);
                    UnityEngine.Vector3 from1 = parentTrans.GetChild(j).transform.localEulerAngles;
                    UnityEngine.Vector3 to1 = new UnityEngine.Vector3(from1.x, from1.y, GoNum - (tempTime * 360 / lengthTemp));
                    parentTrans.GetChild(j).transform.localEulerAngles = UnityEngine.Vector3.Lerp(from1, to1, t);
                    pointList[j].fillAmount = (float)(progress + ((1 - progress) * (tempTime / lengthTemp)));

                    goPoint.transform.localPosition = UnityEngine.Vector3.zero;
                    UnityEngine.Vector3 from = goPoint.transform.eulerAngles;
                    UnityEngine.Vector3 to = new UnityEngine.Vector3(from.x, from.y, GoNum - (tempTime * 360 / lengthTemp));
                    goPoint.transform.eulerAngles = UnityEngine.Vector3.Lerp(from, to, t);
                    goPoint.GetComponent<Image>().color = Color.Lerp(goPoint.GetComponent<Image>().color, new Color(1, 1, 1, 0), t);

                    break;
                }
                else
                {
                    // Reached only with count 0, at j 0: the first ring is emptied, turned back
                    // toward 0, and the loop stops.
                    if (j >= count)
                    {
                        goPoint.SetActive(true);
                        UnityEngine.Vector3 from1 = parentTrans.GetChild(j).transform.localEulerAngles;
                        UnityEngine.Vector3 to1 = new UnityEngine.Vector3(from1.x, from1.y, 0);
                        parentTrans.GetChild(j).transform.localEulerAngles = UnityEngine.Vector3.Lerp(from1, to1, t);
                        pointList[j].fillAmount = 0;

                        goPoint.transform.localPosition = UnityEngine.Vector3.zero;
                        UnityEngine.Vector3 from = goPoint.transform.eulerAngles;
                        UnityEngine.Vector3 to = new UnityEngine.Vector3(from.x, from.y, 0);
                        goPoint.transform.eulerAngles = UnityEngine.Vector3.Lerp(from, to, t);
                        goPoint.GetComponent<Image>().color = Color.Lerp(goPoint.GetComponent<Image>().color, new Color(1, 1, 1, 0), t);
                        break;
                    }
                    else
                    {
                        // Rings before the current one are full and turned toward a whole turn.
                        UnityEngine.Vector3 from1 = parentTrans.GetChild(j).transform.localEulerAngles;
                        UnityEngine.Vector3 to1 = new UnityEngine.Vector3(from1.x, from1.y, 360);
                        parentTrans.GetChild(j).transform.localEulerAngles = UnityEngine.Vector3.Lerp(from1, to1, t);
                        pointList[j].fillAmount = 1;
                    }
                }

            }

        }).setOnComplete(() =>
        {
            // goPoint's colour goes back to opaque white after the per-update fade toward
            // transparent.
            if(isCancel)
                goPoint.SetActive(false);

            goPoint.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        });
    }

}
