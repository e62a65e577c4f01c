/*
 * Arrangement a container delegates to: given the container and its children, it draws them,
 * reports each child's offset, and measures the content; Type names the arrangement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUILayout
	{
		GUILayoutType Type {get;}
		
		void DrawChildren(IGUIContainer container, List<IGUIComponent> children, Vector2 cumulativeOffset);
		IList<Vector2> GetChildOffsets(IGUIContainer container, List<IGUIComponent> children);
		Rect GetContentSize (IGUIContainer container, List<IGUIComponent> children);
	}
}
