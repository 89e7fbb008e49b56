/*
 * Keeps inspector-set top and bottom offsets and a RectTransform field; its callbacks have empty
 * bodies.
 */
using UnityEngine;

public class FullScreenAdapter : MonoBehaviour {
    [SerializeField]
    private float topOffset;
    [SerializeField]
    private float bottomOffset;

    private RectTransform trans;

    void Start() { }

    void Update() { }

    void OnChange() { }
}
