/*
 * Rotates a world-space UI to match the main camera and scales it by view depth so it keeps a
 * constant screen size; all child graphics share one material.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldSpaceCanvas : MonoBehaviour
{
    private Transform tr;
    private Material _material;
    public float scale = 1;
    private Material material
    {
        get
        {
            // Created lazily on first use and destroyed in OnDestroy, so every child graphic
            // shares this one instance.
            if (_material == null)
            {
                _material = new Material(Graphic.defaultGraphicMaterial);
                _material.SetInt("unity_GUIZTestMode", 8);
            }
            return _material;
        }
    }
    void Awake()
    {
        tr = GetComponent<Transform>();
    }
    void Start()
    {
        SetMaterial();
    }
    void OnDestroy()
    {
        Destroy(_material);
    }
    void LateUpdate()
    {
        UpdateTransform(Camera.main);
    }
    private void SetMaterial()
    {
        Graphic[] graphics = GetComponentsInChildren<Graphic>();
        foreach (var item in graphics)
        {
            item.material = material;
        }
    }
    private void UpdateTransform(Camera cam)
    {
        if (cam == null)
        {
            return;
        }
        Transform camTrans = cam.GetComponent<Transform>();
        tr.rotation = camTrans.rotation;
        // This is the depth along the camera's forward. For example, 10 units ahead with scale 0.1
        // gives localScale 1; behind the camera the value goes negative.
        float s = scale * Vector3.Dot(tr.position - camTrans.position, camTrans.forward);
        tr.localScale = new Vector3(s, s, s);
    }
}
