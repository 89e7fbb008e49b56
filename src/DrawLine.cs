using System.Collections.Generic;
using UnityEngine;

// The lines of the dungeon map: one between each cell and every cell it links to (grid places).
public class DrawLine : Singleton<DrawLine>
{
    public readonly List<KeyValuePair<Vector2, Vector2>> lines = new List<KeyValuePair<Vector2, Vector2>>();

    public void Init(List<DungonCellController> cells)
    {
        lines.Clear();
        foreach (DungonCellController cell in cells)
        {
            foreach (DungonCellController other in cells)
            {
                if (cell.cellInfo.ID < other.cellInfo.ID && cell.GetCell().IsOneOfLink(other.cellInfo.ID))
                {
                    lines.Add(new KeyValuePair<Vector2, Vector2>(new Vector2(cell.col, cell.row), new Vector2(other.col, other.row)));
                }
            }
        }
    }
}
