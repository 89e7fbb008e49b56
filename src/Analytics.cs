using Firebase.Analytics;

// The game's analytics events, sent to Firebase Analytics.
public static class Analytics
{
    public static void SendEvent(string name)
    {
        FirebaseAnalytics.LogEvent(name);
    }
}
