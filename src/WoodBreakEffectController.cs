/*
 * Breaks a wooden object into pieces and can put them back. Awake records each mesh child's local
 * position and rotation, and when a DestroyThisGameObject is present it hooks that component's
 * finish event to restore them. Explode pushes each rigidbody outward from the root, removes the
 * Rigidbody components after 3 s and starts DestroyThisGameObject. WoodBreakEffect spawns the
 * "WoodBreakEffect" prefab, scales it, explodes it and plays a fade.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WoodBreakEffectController : MonoBehaviour
{
    private Dictionary<Transform, Vector3> mOrigPositions;

    private Dictionary<Transform, Quaternion> mOrigRotations;

    private void Awake()
    {
        this.mOrigPositions = new Dictionary<Transform, Vector3>();
        this.mOrigRotations = new Dictionary<Transform, Quaternion>();
        MeshFilter[] componentsInChildren = base.gameObject.GetComponentsInChildren<MeshFilter>();
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            this.mOrigPositions.Add(componentsInChildren[i].transform, componentsInChildren[i].transform.localPosition);
            this.mOrigRotations.Add(componentsInChildren[i].transform, componentsInChildren[i].transform.localRotation);
        }
        DestroyThisGameObject component = base.GetComponent<DestroyThisGameObject>();
        if (component != null)
        {
            component.m_OnFinish += () =>
            {
                MeshFilter[] componentsInChildren2 = base.gameObject.GetComponentsInChildren<MeshFilter>();
                for (int j = 0; j < componentsInChildren2.Length; j++)
                {
                    // Every mesh child present now must have been present in Awake, or the lookup
                    // throws.
                    componentsInChildren2[j].transform.localPosition = this.mOrigPositions[componentsInChildren2[j].transform];
                    componentsInChildren2[j].transform.localRotation = this.mOrigRotations[componentsInChildren2[j].transform];
                }
            };
        }
    }

    public void Explode(float force)
    {
        Rigidbody[] componentsInChildren = base.gameObject.GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            // The magnitude is random from 100 to force, e.g. 100-500 for 500; the push points
            // from the root to the body, so a body at the root gets none.
            float num = UnityEngine.Random.Range(100f, force);
            Vector3 normalized = (componentsInChildren[i].position - base.gameObject.transform.position).normalized;
            componentsInChildren[i].AddForce(normalized * num);
        }
        foreach (Rigidbody rigidbody in componentsInChildren)
        {
            // Only the Rigidbody components go after 3 s; the pieces stay where they came to rest.
            UnityEngine.Object.Destroy(rigidbody, 3f);
        }
        if (base.GetComponent<DestroyThisGameObject>() != null)
        {
            base.GetComponent<DestroyThisGameObject>().Play();
        }
    }

    public static void WoodBreakEffect(float defaultForce, Vector3 pos, float woodScale)
    {
        if (MySceneManager.Instance != null)
        {
            GameObject poolObj = GameObjectPoolManager.Instantiate("WoodBreakEffect", pos, Quaternion.identity);
            poolObj.transform.localScale = Vector3.one * woodScale;
            // Takes the second controller in the hierarchy, so the prefab needs at least two.
            poolObj.GetComponentsInChildren<WoodBreakEffectController>()[1].Explode(defaultForce);
            FadeOutController[] componentsInChildren = poolObj.GetComponentsInChildren<FadeOutController>();
            if (componentsInChildren.Length >= 2)
            {
                componentsInChildren[1].Play();
            }
        }
    }
}
