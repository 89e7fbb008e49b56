using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using quarolio;
using UnityEngine;

// The level-design tool's (CameraMoveController's) helpers: table rows by id, the physics plan it loads, the target
// property readers and the writers of the designers' tables.

// A config row of type T by its id, from the loaded tables.
public static class EnumTemplates<T> where T : class
{
    public static T GetTemplate(int id)
    {
        return DBManager.Instance.GetConfigById<T>(id);
    }
}

// The JSON form of a list: {"Items":[...]}.
[Serializable]
public class ObjToJson<T>
{
    public List<T> Items;
}

// One target's physics-play plan: its side limits and rigid-body values.
[Serializable]
public class PhysicPlay
{
    public int id;
    public int leftconstraintType, upconstraintType, downconstraintType, rightconstraintType;
    public float leftconstraintMinX, leftconstraintMaxX, leftconstraintMinY, leftconstraintMaxY, leftconstraintMinZ, leftconstraintMaxZ;
    public float upconstraintMinX, upconstraintMaxX, upconstraintMinY, upconstraintMaxY, upconstraintMinZ, upconstraintMaxZ;
    public float downconstraintMinX, downconstraintMaxX, downconstraintMinY, downconstraintMaxY, downconstraintMinZ, downconstraintMaxZ;
    public float rightconstraintMinX, rightconstraintMaxX, rightconstraintMinY, rightconstraintMaxY, rightconstraintMinZ, rightconstraintMaxZ;
    public int bodyShape;
    public float bodyMass, bodyFriction, bodyElasticity, bodyLinearDamping, bodyAngularDamping;
    public int bodyGravity, bodyAngularVelocity;
    public int repeatColliderId;
    public float repeatDistance;
}

// A target that holds the real target as its child.
public class TRADEOFF : TargetData
{
}

// Put on a target that turns with another (a seat and its target); the tool saves the link.
public class TargetData_Follow_Modify : MonoBehaviour
{
}

// The round the targets on show belong to (0 while none is on show).
public class GameLogicEngine
{
    private readonly Func<int> curRound;

    public GameLogicEngine(Func<int> curRound)
    {
        this.curRound = curRound;
    }

    public int CurRoundID()
    {
        return curRound();
    }
}

// On the targets' root: puts a target row's rigid-body values back on the scene's targets of that id.
public class ChangeCameraDataCtrl : MonoBehaviour
{
    public void ReadTargetData(int targetID)
    {
        TargetDataDefine define = EnumTemplates<TargetDataDefine>.GetTemplate(targetID);
        if (define == null)
            return;
        foreach (TargetData td in GetComponentsInChildren<TargetData>(true).Where(t => t.id == targetID))
            Apply(define, td);
    }

    // Puts a row's rigid-body values on a scene target.
    public static void Apply(TargetDataDefine define, TargetData td)
    {
        td.rigibodyShape = define.bodyShape;
        td.rigibodyMass = define.bodyMass;
        td.rigibodyFriction = define.bodyFriction;
        td.rigibodyElasticity = define.bodyElasticity;
        td.rigibodyLinearDamping = define.bodyLinearDamping;
        td.rigibodyAngularDamping = define.bodyAngularDamping;
        td.rigibodyUseGravity = define.bodyGravity == 1;
        td.rigibodyangularVelocity = define.bodyAngularVelocity == 1;
    }
}

// Reads a scene target or group into its table row.
public static class ChangePropertyCtrl
{
    public static TargetDataDefine TargetDataToTargetDataDefine(TargetData td, int targetID)
    {
        return new TargetDataDefine
        {
            ID = targetID, bodyShape = td.rigibodyShape, bodyMass = td.rigibodyMass, bodyFriction = td.rigibodyFriction,
            bodyElasticity = td.rigibodyElasticity, bodyLinearDamping = td.rigibodyLinearDamping, bodyAngularDamping = td.rigibodyAngularDamping,
            bodyGravity = td.rigibodyUseGravity ? 1 : 0, bodyAngularVelocity = td.rigibodyangularVelocity ? 1 : 0
        };
    }

    // The group's row with its walls where its targets end: left and right in x, up and down in y (local to the group).
    public static TargetGroupDefine TargetGroupToDefine(TargetGroupDefine tg, Transform parent)
    {
        TargetGroupDefine define = new TargetGroupDefine { ID = tg.ID, GroupID = tg.GroupID, TargetID = tg.TargetID, name = tg.name };
        List<Vector3> positions = parent.GetComponentsInChildren<TargetData>().Where(t => t.transform != parent).Select(t => parent.InverseTransformPoint(t.transform.position)).ToList();
        if (positions.Count > 0)
        {
            define.fLeftWallPos = positions.Min(p => p.x);
            define.fRightWallPos = positions.Max(p => p.x);
            define.fUpWallPos = positions.Max(p => p.y);
            define.fDownWallPos = positions.Min(p => p.y);
        }
        return define;
    }
}

// One of the designers' tables (Excel/<name>.csv under the data folder): a header of column names, then one row a
// key; a row is written from an object's public fields.
public abstract class ExcelModify
{
    private string path;
    protected readonly List<string> columns = new List<string>();
    protected readonly Dictionary<string, List<string>> rows = new Dictionary<string, List<string>>();

    protected void Open(string name)
    {
        path = Path.Combine(Application.persistentDataPath, "Excel", name + ".csv");
        if (!File.Exists(path))
            return;
        string[] lines = File.ReadAllLines(path);
        columns.AddRange(lines[0].Split(',').Skip(1));
        foreach (string line in lines.Skip(1))
            rows[line.Split(',')[0]] = line.Split(',').Skip(1).ToList();
    }

    protected void SetRow(string key, object row, params (string name, object value)[] extra)
    {
        var fields = row == null ? new FieldInfo[0] : row.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        var cells = fields.Select(f => (f.Name, f.GetValue(row))).Concat(extra);
        List<string> values;
        if (!rows.TryGetValue(key, out values))
            rows[key] = values = new List<string>();
        foreach (var cell in cells)
        {
            int col = columns.IndexOf(cell.Item1);
            if (col < 0)
            {
                columns.Add(cell.Item1);
                col = columns.Count - 1;
            }
            while (values.Count <= col)
                values.Add("");
            values[col] = cell.Item2 is System.Collections.IEnumerable list && !(cell.Item2 is string)
                ? string.Join(";", list.Cast<object>()) : Convert.ToString(cell.Item2, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    protected void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllLines(path, new[] { "key," + string.Join(",", columns) }.Concat(rows.Select(r => r.Key + "," + string.Join(",", r.Value))));
    }
}

// targetdefine: the targets' rigid-body values.
public class TargetData_Modify : ExcelModify
{
    public void Init(Transform targetGroup)
    {
        Open("targetdefine");
    }

    public void ModifyTargetData(TargetDataDefine define, int targetID)
    {
        SetRow(targetID.ToString(), define);
        Save();
    }
}

// levelphysicdefine: each level round's targets and the rigid bodies they open and move.
public class PhysicLevelData_Modify : ExcelModify
{
    public void Init()
    {
        Open("levelphysicdefine");
    }

    public void Modify(List<TargetDataDefine> targets, int levelID, int levelRound, Dictionary<int, List<int>> targetRigiDict, Dictionary<int, List<int>> moveRigiDict)
    {
        SetRow(levelID + "_" + levelRound, null, ("targets", targets.Select(t => t.ID)),
            ("openRigiBody", TargetOpenRigiBody.GetTargetRigiBodyList(targetRigiDict)), ("moveRigiBody", TargetOpenRigiBody.GetTargetRigiBodyList(moveRigiDict)));
        Save();
    }
}

// leveldefine: the level rows.
public class LevelDefine_Modify : ExcelModify
{
    public void Init()
    {
        Open("leveldefine");
    }

    public void SaveNewLevelFile(LevelDefine levelRow)
    {
        SetRow(levelRow.ID.ToString(), levelRow);
        Save();
    }
}

// level_xytarget_defin: the target groups and their walls.
public class TargetGroup_Modify : ExcelModify
{
    public void Init()
    {
        Open("level_xytarget_defin");
    }

    public void Modify(TargetGroupDefine define)
    {
        SetRow(define.ID.ToString(), define);
        Save();
    }
}

// xml_xydata_defin: the follow links, one numbered row each, written together.
public class TargetGroup_Modify_Follow : ExcelModify
{
    private readonly List<TargetData_Follow_Modify> follows = new List<TargetData_Follow_Modify>();

    public void Init()
    {
        Open("xml_xydata_defin");
    }

    public void Modify(TargetData_Follow_Modify follow)
    {
        follows.Add(follow);
    }

    public void SaveToExcelForOne(TargetData_Follow_Modify follow, int index)
    {
        if (follows.Contains(follow))
            SetRow(index.ToString(), follow, ("target", follow.name));
    }

    public void SaveToExcelData()
    {
        Save();
    }
}

// physicplaydefine: a physics-play plan's targets and the target objects it opens.
public class PhysicPlayData_Modify : ExcelModify
{
    public void Init()
    {
        Open("physicplaydefine");
    }

    public void Modify(List<TargetDataDefine> targets, int physicPlayID, List<string> openRigiTargets)
    {
        SetRow(physicPlayID.ToString(), null, ("targetIDs", targets.Select(t => t.ID)), ("openRigiBody", openRigiTargets));
        Save();
    }
}
