/*
 * While enabled, pulses the renderer's material colour between mOriginalColor and changeColor, and
 * restores the original colour on disable.
 */
using UnityEngine;

/// <summary>
/// 启用时颜色来回闪烁，停用时恢复原色
/// </summary>
public class AutoChangeColor : MonoBehaviour {

    public Color changeColor = Color.white;
    public float speed = 4f;

    private Color mOriginalColor = Color.white;
    private Material mMaterial;
    private float mTime;

    Material Mat
    {
        get
        {
            if (mMaterial == null)
            {
                // Renderer.material returns a per-object instance, so only this object's colour
                // changes.
                mMaterial = GetComponent<Renderer>().material;
            }
            return mMaterial;
        }
    }

    public void SetOriginalColor(Color color)
    {
        mOriginalColor = color;
        Mat.color = color;
    }

    void OnEnable()
    {
        mTime = 0f;
    }

    void Update()
    {
        mTime += Time.deltaTime;
        // PingPong keeps the factor within 0 to 1. With speed 4, it reaches changeColor at 0.25 s
        // and returns to the original at 0.5 s.
        Mat.color = Color.Lerp(mOriginalColor, changeColor, Mathf.PingPong(mTime * speed, 1f));
    }

    void OnDisable()
    {
        Mat.color = mOriginalColor;
    }
}
