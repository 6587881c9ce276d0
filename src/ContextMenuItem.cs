/*
 * Holds one context menu entry's text mesh and UI item, plus a fixed height.
 */
using UnityEngine;

public class ContextMenuItem : MonoBehaviour {
	public const int HEIGHT = 75;
	public tk2dTextMesh textMesh;
	public tk2dUIItem uiItem;
}
