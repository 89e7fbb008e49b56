using UnityEngine;

// The course picked for the round; course 1 turns the wind indicator the same way whatever the
// wind's side.
public class CourseChoose : MonoBehaviour
{
    public static CourseChoose instance;

    public int TheNum;

    private void Awake()
    {
        instance = this;
    }
}
