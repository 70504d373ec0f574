/*
 * Fades the scene fog color from start to end over about five seconds once ChangeColorBegin
 * enables it, then disables itself when reached.
 */
using UnityEngine;

public class FogColorChange : MonoBehaviour
{
    
    Color start;
    Color end;
    float num;
    public void ChangeColorBegin(Color start, Color End)
    {

        this.start = start;
        end = End;
        enabled = true;
        num = 0;
    }

    void Update()
    {
        num += 0.2f * Time.deltaTime;

        RenderSettings.fogColor = Color.Lerp(start, end, num);

        if (RenderSettings.fogColor == end)
        {
            enabled = false;
        }
    }
}
