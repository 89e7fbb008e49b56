using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes OnRenderImage and Update run in the editor outside play mode too.
/// </summary>
[AddComponentMenu("Camera Filter Pack/Blur/BlurHole_Extra")]
[ExecuteInEditMode]
public class CameraFilterPack_Blur_BlurHole_Extra : UnityEngine.MonoBehaviour
{
    // Fields
    public UnityEngine.Shader SCShader; // 0x18
    private float TimeX; // 0x20
    /// <summary>
    /// Range only limits Inspector sliders; values assigned from script are not clamped.
    /// </summary>
    [Range(0f,1f)]
    public float Size; // 0x24
    [Range(0f,2f)]
    public float _Radius; // 0x28
    [Range(0f,2f)]
    public float _SpotSize; // 0x2C
    [Range(0f,1f)]
    public float _CenterX; // 0x30
    [Range(0f,1f)]
    public float _CenterY; // 0x34
    [Range(0f,1f)]
    public float _AlphaBlur; // 0x38
    [Range(0f,1f)]
    public float _AlphaBlurInside; // 0x3C
    /// <summary>
    /// Backs the private read-only material property.
    /// </summary>
    private UnityEngine.Material SCMaterial; // 0x40

    // Properties
    private UnityEngine.Material material { get; }

    // RVA: 0x1912E6C Offset: 0x1912E6C VA: 0x1912E6C
    private void Start() { }

    // RVA: 0x1912EE8 Offset: 0x1912EE8 VA: 0x1912EE8
    private void OnRenderImage(UnityEngine.RenderTexture sourceTexture, UnityEngine.RenderTexture destTexture) { }

    // RVA: 0x1913284 Offset: 0x1913284 VA: 0x1913284
    private void Update() { }

    // RVA: 0x1913288 Offset: 0x1913288 VA: 0x1913288
    private void OnDisable() { }

}
