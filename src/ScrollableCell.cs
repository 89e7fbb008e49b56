using UnityEngine;

// One cell of a ScrollableAreaController: its row and datum, shown by ConfigureCellData.
public abstract partial class ScrollableCell : MonoBehaviour
{
    public struct IndexPath
    {
        public int row;
    }

    public IndexPath indexPath;

    public object cellData;

    public abstract void ConfigureCellData();
}
