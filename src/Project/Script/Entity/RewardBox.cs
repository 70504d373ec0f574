/*
 * Inspector-set data for a box coin: its box type, source and guide object.
 */
using UnityEngine;

/// <summary>
/// 宝箱币(BoxCoin*预设上)
/// </summary>
public class RewardBox : MonoBehaviour
{
    public ENUM_BoxType BoxType;
    public SourceType stype = SourceType.Default;    //来源
    [HideInInspector]
    public GameObject GuideGo;                         //跟着它的引导提示
}
