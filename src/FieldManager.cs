using System;
using UnityEngine;
using quarolio;

// The loaded field (level scene): its name and roots, the ray tests against its colliders, the
// ground and the wind zones, and the move to the next shooting position.
public class FieldManager : MonoBehaviour
{
    public const float RAY_DISTANCE = 1000f;

    public string fieldName = "";
    public float groundHeight;
    public WindHalo windHalo;
    public Transform startTransform1;
    public Transform startTransform2;
    public GameObject enemyRoot;
    public GameObject changbanBridge;
    public GameObject ballSrc;

    private FieldDataDefine fieldCfg;
    private int posIndex;
    private Shoot_Res_Status attendStatus;

    public void init(string sceneFileName, FieldDataDefine fieldCfg, FieldShapeDataDefine fieldShapeCfg, Transform root, Camera mainCamera, Shooter shooter)
    {
        fieldName = sceneFileName;
        // The loaded scene's objects get back the shaders its rule set names.
        VELVEREN.Missing.Field_Missing.MakeUp(System.IO.Path.GetFileNameWithoutExtension(sceneFileName));
        this.fieldCfg = fieldCfg;
        Global.curFieldDefine = fieldCfg;
        posIndex = 0;
        if (windHalo == null && root != null)
        {
            windHalo = root.GetComponentInChildren<WindHalo>();
        }
    }

    // The nearest collider along the ray; an empty hit (distance 0, no collider) when none.
    public RaycastHit GetRayCastHit(Vector3 origin, Vector3 dir)
    {
        RaycastHit hit;
        Physics.Raycast(origin, dir, out hit, RAY_DISTANCE);
        return hit;
    }

    public string GetTagName(GameObject go)
    {
        return go.tag;
    }

    // Keeps a landing point on top of the ground.
    public void HitGroundAdjustment(ref Vector3 pos)
    {
        if (pos.y < groundHeight)
        {
            pos.y = groundHeight;
        }
    }

    // Moves the shooter to the field's next player position (x, y, z triples in DefaultPlayerPos).
    public void JumpField(Shooter shooter, Action OnComplete)
    {
        if (fieldCfg != null && fieldCfg.DefaultPlayerPos != null && fieldCfg.DefaultPlayerPos.Count >= (posIndex + 1) * 3)
        {
            int i = posIndex * 3;
            shooter.transform.position = new Vector3(fieldCfg.DefaultPlayerPos[i], fieldCfg.DefaultPlayerPos[i + 1], fieldCfg.DefaultPlayerPos[i + 2]);
            posIndex++;
        }
        if (OnComplete != null)
        {
            OnComplete();
        }
    }

    public void InitBallSrcField()
    {
        if (ballSrc != null)
        {
            ballSrc.SetActive(true);
        }
    }

    // Records which loading step the shooter's entrance animation waits on.
    public void JumpFieldAttendAnim(Shoot_Res_Status curStatus)
    {
        attendStatus = curStatus;
    }
}
