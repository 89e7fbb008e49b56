using UnityEngine;

// The battle view's shooting root.
public class Shoot : MonoBehaviour
{
}
