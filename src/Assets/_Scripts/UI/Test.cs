using UnityEngine;

/// <summary>
/// UI_Gold留下的测试脚本，没有内容
/// </summary>
public class Test : MonoBehaviour
{
}
