/*
 * Drives the scene fog colour through day, night and a red "BloodDay" state by scheduling
 * repeating invokes that ask the FogColorChange component to blend from one colour to another. The
 * day/night cycle skips its turn while the fog is red, and each red period applies the RedSky map
 * buff and a tip on entry and clears both on exit.
 */
using UnityEngine;

public class DayAndNightLogic : MonoBehaviour
{
    /// <summary>
    /// 白天黑夜
    /// </summary>
    public Color day;
    public Color night;
    public FogColorChange fcc;

    private bool isDay = true;
    GameObject tipObj;
    void Start()
    {

        // The first swap comes 60 seconds after start, then one every 300 seconds.
        InvokeRepeating("DayChange", 60f, 300f);
    }

    public void RedSkyLogic()
    {
        if (IsInvoking("DayRed"))
        {
            return;
        }
        // The IsInvoking guard stops a second call from starting a parallel red cycle; the first
        // toggle fires at once.
        InvokeRepeating("DayRed", 0f, 15f);


    }
    void DayRed()
    {

        // Fog that is exactly red means the red state is active, so this call blends back to
        // whichever colour isDay records and cancels the repeat, ending one red period.
        if (RenderSettings.fogColor == Color.red)
        {
            fcc.ChangeColorBegin(Color.red, isDay ? day : night);
            CancelInvoke("DayRed");
            AClientApis.ClearMapBuff(MapBuffType.RedSky);
            StaticFuns.ClearItemTip(tipObj);
            if (UI_Gold.Instance != null)
            {
                UI_Gold.Instance.RefreshDPS();
            }
        }
        else
        {
            fcc.ChangeColorBegin(RenderSettings.fogColor, Color.red);
            AClientApis.DoMapBuff(new MapBuffInfo() { buffID = MapBuffType.RedSky });
            StaticFuns.ClearItemTip(tipObj);
            tipObj = StaticFuns.CreateItemTip(Localization.Get("BloodDay"), false);
            if (UI_Gold.Instance != null)
            {
                UI_Gold.Instance.RefreshDPS();
            }
        }

    }
    void DayChange()
    {
        // Returning here leaves isDay unchanged, so the cycle resumes from the same phase once the
        // red state ends.
        if (RenderSettings.fogColor == Color.red)
        {
            return;
        }

        isDay = !isDay;
        if (isDay)
        {
            fcc.ChangeColorBegin(night, day);
        }
        else
        {
            fcc.ChangeColorBegin(day, night);
        }


    }
}
