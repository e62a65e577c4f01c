/*
 * Contract shared by GUI elements: size, pivot, rotation, scale and translation values with
 * relative flags, visibility and enabled state, styling and skins, and links up to the Parent
 * container and the Root. Plain properties hold a component's own settings, while the
 * Absolute-prefixed methods are separate queries for the resolved values. It extends IComparable,
 * so components can be sorted.
 */
using System;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUIComponent : IComparable
	{ 
		float AbsoluteX();
		float AbsoluteY();
		float AbsoluteWidth();
		float AbsoluteHeight();
		Vector2 AbsolutePivotPoint();
		bool AbsoluteVisible();
		bool AbsoluteEnabled();
		void ControlledDisable();
		void ControlledEnable();
		float CumulativeRotation();
		/// <summary>
		/// cumulativeOffset is the position offset built up from enclosing containers, the same
		/// kind of value IGUILayout.DrawChildren receives.
		/// </summary>
		void Draw(Vector2 cumulativeOffset);
		Rect GetComponentSize();
		void RecalculateComponentSize();
		void UpdateValueChanges();
		
		string CustomStyleName { get; set; }
		GUIStyle DefaultStyle { get;}
		GUISkin EditorSkin { get;}
		bool Enabled { get; set; }
		float Height { get; set; }
		string Id { get; set; }
		int Order { get; set; }
		IGUIContainer Parent { get;}
		Vector2 PivotPoint { get; set; }
		bool RelativeHeight { get; set; }
		bool RelativeWidth { get; set; }
		bool RelativeX { get; set; }
		bool RelativeY { get; set; }
		IGUIRoot Root { get;}
		float Rotation { get; set; }
		float ScaleX { get; set; }
		float ScaleY { get; set; }
		GUISkin Skin { get; set; }
		GUIStyle Style { get;}
		float TranslateX { get; set; }
		float TranslateY { get; set; }
		bool Visible { get; set; }
		float Width { get; set; }
	}
}
