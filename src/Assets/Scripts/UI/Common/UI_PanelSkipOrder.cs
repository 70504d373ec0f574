/*
 * Marker component; UI_ParentObj.OrderUI leaves the depth of panels that carry it unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UI_PanelSkipOrder : MonoBehaviour {
}
