using UnityEngine;

// The screen layout the texts and panels are made for: landscape, and landscape on a pad (a screen
// nearer square than 3:2, such as 4:3).
public class LanguageManager : Singleton<LanguageManager>
{
    public bool IsHorizontal()
    {
        return Screen.width > Screen.height;
    }

    public bool IsPAD_H()
    {
        return IsHorizontal() && (float)Screen.width / Screen.height < 1.5f;
    }
}
