/*
 * Defines two MonoBehaviours for an arm Transform. MoveArmTrailCtrl keeps a move flag and a
 * TrailsFX TrailEffect, and MoveBlurCtrl keeps a material, positions, a direction and a shadow
 * length that starts at 1. Their callbacks and begin and stop move handlers run no code.
 */
using UnityEngine;

using TrailsFX;

public class MoveArmTrailCtrl : MonoBehaviour
{
    public Transform armTran;

    bool mIsMove;
    TrailsFX.TrailEffect mTrail;

    void Awake()
    {
    }

    void OnDestroy()
    {
    }

    void OnBeginMoveArm()
    {
    }

    private 	void OnStopMoveArm()
    {
    }

    void Start()
    {
    }

    private void Update()
    {
    }
}

public class MoveBlurCtrl : MonoBehaviour
{
    public Transform armTran;

    float shadowLen = 1.0f;

    private Material armMat = null;

    Vector3 lastPosition;
    Vector3 newPosition;

    Vector3 direction;
    float t;
    bool mIsMove;

    Vector4 mDirection;

    void Awake()
    {
    }

    void OnDestroy()
    {
    }

    void OnBeginMoveArm()
    {
    }

    private 	void OnStopMoveArm()
    {
    }

    void Start()
    {
    }

    private void Update()
    {
    }
}
