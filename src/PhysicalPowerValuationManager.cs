// Holds the reward settings the server sent; null until it sent them.
public class PhysicalPowerValuationManager : Singleton<PhysicalPowerValuationManager>
{
    public PhysicalValue physicalValue;

    public PhysicalValue GetPhysicalValue()
    {
        return physicalValue;
    }
}
