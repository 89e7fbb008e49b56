using System;
using System.Collections.Generic;

// The screens' event bus: Notify hands an event object to whoever listens.
public class CommonEventManager
{
    public static readonly CommonEventManager instance = new CommonEventManager();

    public event Action<object> Notified;

    public void Notify(object evt)
    {
        Notified?.Invoke(evt);
    }
}

// The events it carries: the cash now held, the next level reached, a gun or mates to unlock.
public class UpdateCashCount
{
    public int count;

    public UpdateCashCount(int count)
    {
        this.count = count;
    }
}

public class NextLevelData
{
}

public class UpdateUnlockingGunQueue
{
    public int weaponIndex;

    public UpdateUnlockingGunQueue(int weaponIndex)
    {
        this.weaponIndex = weaponIndex;
    }
}

public class UpdateUnlockingMateQueue
{
    public List<int> mateIds;

    public UpdateUnlockingMateQueue(List<int> mateIds)
    {
        this.mateIds = mateIds;
    }
}
