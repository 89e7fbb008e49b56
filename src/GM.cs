using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using UnityEngine;
using quarolio;

// The running game: the element database of settings (db1), the current level's rounds (db2),
// the scene node targets hang under, and the mode flags of the play.
public class GM
{
    public static GM Instance { get; } = new GM();
    public static ParamDb db1 = new ParamDb("Config/TargetParams");
    public static LevelDb db2 = new LevelDb(State.level);
    public static Transform trans_target;
    public static GameType game_type;
    public static int sceneid;
    public static bool touchstate;
    public static bool test;
    public static bool pointfirst;
    public static bool associate;
    public static bool pause;

    // Takes the rounds of the level State now points at.
    public void switchLevel()
    {
        db2 = new LevelDb(State.level);
    }

    // Settings read from a "key=value" text (one a line) under Resources.
    public class ParamDb
    {
        private readonly string mPath;
        private Dictionary<string, string> mParams;

        public ParamDb(string path)
        {
            mPath = path;
        }

        private Dictionary<string, string> Params
        {
            get
            {
                if (mParams == null)
                {
                    mParams = new Dictionary<string, string>();
                    TextAsset asset = Resources.Load<TextAsset>(mPath);
                    if (asset != null)
                        foreach (string line in asset.text.Split('\n'))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0)
                                mParams[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                        }
                }
                return mParams;
            }
        }

        // Null when the setting is absent.
        public string GetParam001CfgNode(string key)
        {
            string value;
            return key != null && Params.TryGetValue(key, out value) ? value : null;
        }

        public string FindParam(string key, string def)
        {
            return GetParam001CfgNode(key) ?? def;
        }

        // The setting named text as a number, or text itself when it is a number; 0 otherwise.
        public int getInt(string text)
        {
            int value;
            return int.TryParse(GetParam001CfgNode(text) ?? text, out value) ? value : 0;
        }

        // The argument name under which a row keeps the profile of its behaviours.
        public string targetNodeBriefProfileIDStr()
        {
            return FindParam("briefProfile", "profile");
        }

        // Runs SQL on the element database db_elements (db_elements.db in the persistent data folder), whose targets
        // table holds each target row's id and bshow mark (taken from the row at first; -1 is the default value), and
        // gives the number of rows it changed.
        public int ExecuteNonQuery(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=:memory:"))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = "attach database $file as db_elements; create table if not exists db_elements.targets (id integer primary key, bshow integer)";
                command.Parameters.AddWithValue("$file", Path.Combine(Application.persistentDataPath, "db_elements.db"));
                command.ExecuteNonQuery();
                command.CommandText = "insert or ignore into db_elements.targets (id, bshow) values ($id, $bshow)";
                foreach (TargetDataDefine row in DBManager.Instance.Tables.TargetData)
                {
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("$id", row.ID);
                    command.Parameters.AddWithValue("$bshow", row.bShow);
                    command.ExecuteNonQuery();
                }
                command.CommandText = sql;
                command.Parameters.Clear();
                return command.ExecuteNonQuery();
            }
        }
    }

    // The rounds of one level: the target ids of each RoundTarget row the level lists.
    public class LevelDb
    {
        public readonly int level;

        public LevelDb(int level)
        {
            this.level = level;
        }

        public List<string> getParams()
        {
            TableData tables = DBManager.Instance.Tables;
            LevelDefine define = tables.GetLevelByID(level);
            if (define == null || string.IsNullOrEmpty(define.roundTargetIds))
                return new List<string>();
            return define.roundTargetIds.Split(',')
                .Select(id => tables.GetRoundTargetByID(int.Parse(id)))
                .Where(row => row != null)
                .Select(row => row.targetIds).ToList();
        }
    }
}
