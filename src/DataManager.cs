using System.Collections;
using System;
using UnityEngine;
using System.IO;
using quarolio;

public class DataManager : Singleton<DataManager>
{
    public TableData csvData;
    public float downloadProgress;
    private float downloadPercent = 0;

    public void InitData() { }

    private static string DefaultPath
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Static, so a table can be loaded by file name without the singleton instance.
    /// </summary>
    public static global::quarolio.TableData LoadDataByFile(string fileName)
    {
        return null;
    }

    private static global::quarolio.TableData Stream2Config(Stream stream)
    {
        return null;
    }


    /// <summary>
    /// Returns an IEnumerator, so it only runs when passed to StartCoroutine.
    /// </summary>
    public IEnumerator GetTableData(Action action) { return null; }
}
