// The claw: whether its fingerprint check runs reversed.
public static class ClawController
{
    public static bool reversFingerprint;
}
