/*
 * Self-registering cover screen that calls OnCloseUI five seconds after Start; destroying it
 * clears Instance and cancels that call.
 */
using UnityEngine;

public class UI_Cover : UI_Base {

    static UI_Cover m_Instance = null;

    public static UI_Cover Instance
    {
        get { return m_Instance; }
    }

    void Awake()
    {
        m_Instance = this;
    }

    void OnDestroy()
    {
        m_Instance = null;
        CancelInvoke();
    }

    void Start()
    {
        Invoke("OnCloseUI", 5.0f);
    }
}
