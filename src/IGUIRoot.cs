/*
 * Top of the tree that components reach through Root, adding border drawing, a scale mode, an
 * id-to-id table, focus by id, and a separate editor draw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUIRoot : IComparable, IGUIComponent, IGUIContainer
	{
		Dictionary<int, int> AttributeIds { get; }
		
		Color BorderColor { get; set;}
		bool DrawBorders { get;set;}
		ColdGUIScaleMode GUIScaleMode { get; set; }
		
		void EditorDraw();	
		void SetFocus (string id);
	}
}
