/*
 * Component that holds a list of child components and hands their placement to an IGUILayout;
 * AddNewChildComponent creates a child from a type name string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUIContainer : IComparable, IGUIComponent
	{
		void AddChild (IGUIComponent child);
		IGUIComponent AddNewChildComponent(string componentType);
		void RemoveChild (IGUIComponent child);
		Vector2 ScrollOffset ();
		
		List<IGUIComponent> Children { get; }
		IGUILayout Layout { get; set; }
		GUILayoutType LayoutType { get; set; }
	}
}
