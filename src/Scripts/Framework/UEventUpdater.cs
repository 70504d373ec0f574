using UnityEngine;

/// <summary>
/// 事件更新组件(Launcher添加):事件都在主线程同步派发,没有要在这里处理的
/// </summary>
public class UEventUpdater : MonoBehaviour
{
}
