/*
 * Loads the game's binary config table from a Resources text asset into csvData, either at once
 * through InitData or across frames through the GetTableData coroutine, which also reports
 * progress. Both paths wrap the asset's bytes in a memory stream and pass it to Stream2Config,
 * which checks the header before deserializing and returns null if the header is refused.
 * Separately, Manager<T> keeps one lazily created instance per manager type in a static
 * dictionary.
 */
using System.Collections;
using System;
using UnityEngine;
using System.IO;
using quarolio;
using tabtoy;
using System.Collections.Generic;

public partial class DataManager : Singleton<DataManager>
{
    public TableData csvData;
    // The gold the gold-fight level being played awards.
    public int mAwardNum;
    /// <summary>
    /// Goes from 0 towards 1 while GetTableData polls the load, and is set to exactly 1 once the
    /// load finishes, whether or not it succeeded.
    /// </summary>
    public float downloadProgress;
    private float downloadPercent = 0;

    public void InitData()
    {
        csvData = LoadDataByFile(DefaultPath);
    }

    private static string DefaultPath
    {
        get
        {
            return "Config/TableData";
        }
    }

    public static global::quarolio.TableData LoadDataByFile(string fileName)
    {
        TextAsset asset = Resources.Load<TextAsset>(fileName);
        // Resources.Load gives null when no asset exists at the path, so a missing table is logged
        // and yields null instead of throwing.
        if (asset == null)
        {
            Debug.LogError("table file not found: " + fileName);
            return null;
        }
        using (var stream = new MemoryStream(asset.bytes))
        {
            return Stream2Config(stream);
        }
    }

    private static global::quarolio.TableData Stream2Config(Stream stream)
    {
        var tab = new global::quarolio.TableData();
        tab.TableLogger = new tabtoy.Logger();
        var reader = new DataReader(stream);
        FileState state = reader.ReadHeader();
        // Any header state other than OK stops here with a logged error, so callers must allow a
        // null table.
        if (state != FileState.OK)
        {
            tab.TableLogger.Log(tabtoy.LogLevel.Error, "table file refused: " + state);
            return null;
        }
        global::quarolio.TableData.Deserialize(tab, reader);
        return tab;
    }


    public IEnumerator GetTableData(Action action)
    {
        ResourceRequest request = Resources.LoadAsync<TextAsset>(DefaultPath);
        while (!request.isDone)
        {
            downloadPercent = request.progress;
            downloadProgress = downloadPercent;
            yield return null;
        }
        // If the asset fails to load, csvData keeps its earlier value, yet progress still reaches
        // 1 and the callback still runs.
        TextAsset asset = request.asset as TextAsset;
        if (asset != null)
        {
            using (var stream = new MemoryStream(asset.bytes))
            {
                csvData = Stream2Config(stream);
            }
        }
        downloadProgress = 1f;
        if (action != null)
        {
            action();
        }
    }

    // The game's data managers (player, levels...) by type, made on first request.
    private static readonly Dictionary<Type, object> managers = new Dictionary<Type, object>();

    /// <summary>
    /// Because the cache is static, every caller anywhere gets the same instance per type; T must
    /// have a public parameterless constructor.
    /// </summary>
    public static T Manager<T>() where T : class, new()
    {
        object manager;
        if (!managers.TryGetValue(typeof(T), out manager))
        {
            manager = new T();
            managers[typeof(T)] = manager;
        }
        return (T)manager;
    }
}
