// The config tables by name, as the mates page reads them: each table's rows from the loaded table data.
using System;
using System.Collections.Generic;
using quarolio;

public static class GameTable
{
    public static readonly Table<GameMateDefine> GameMate = new Table<GameMateDefine>(t => t.GameMate);

    // A mate's equipment, made of fragments.
    public static readonly Table<MateEquipmentDefine> EquipFragment = new Table<MateEquipmentDefine>(t => t.MateEquipment);

    public static readonly Table<LanguageDefine> Language = new Table<LanguageDefine>(t => t.Language);

    public class Table<T> where T : class
    {
        private readonly Func<TableData, List<T>> rows;

        public Table(Func<TableData, List<T>> rows)
        {
            this.rows = rows;
        }

        public List<T> GetData()
        {
            return rows(DBManager.Instance.Tables);
        }

        public T GetByKey(int key)
        {
            return DBManager.Instance.GetConfigById<T>(key);
        }
    }
}
