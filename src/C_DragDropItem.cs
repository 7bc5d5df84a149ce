/*
 * NGUI drag-drop item that adds a prefab reference and keeps the base release behavior.
 */
using UnityEngine;

public class C_DragDropItem : UIDragDropItem {
	public 		GameObject prefab;
	
	protected	override void OnDragDropRelease(GameObject surface){
		base.OnDragDropRelease (surface);
	}
}
