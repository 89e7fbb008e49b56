using UnityEngine;

// The command object of a game prefab (a target's sensor board), that its parts hang under.
public class GamePrefabCmder : MonoBehaviour
{
}
