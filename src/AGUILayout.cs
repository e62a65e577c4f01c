using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	/// <summary>
	/// Base for the layouts: a layout works out each child's offset, and this class draws the
	/// children there and measures the content they cover.
	/// </summary>
	[Serializable]
	public abstract class AGUILayout : IGUILayout
	{
		#region Public properties
		public abstract GUILayoutType Type
		{
			get;
		}
		#endregion

		#region Public methods
		public abstract IList<Vector2> GetChildOffsets(IGUIContainer container, List<IGUIComponent> children);

		/// <summary>
		/// Draws each visible child at its offset, with GUI.enabled set from the child, its Id as
		/// the control name so IGUIRoot.SetFocus reaches it, and its Rotation about its pivot point.
		/// The root's mouseOverEventSender is set to the last child drawn under the mouse.
		/// </summary>
		public void DrawChildren(IGUIContainer container, List<IGUIComponent> children, Vector2 cumulativeOffset)
		{
			IList<Vector2> offsets = this.GetChildOffsets(container, children);
			GUIRoot root = container.Root as GUIRoot;
			for (int i = 0; i < children.Count; i++)
			{
				IGUIComponent child = children[i];
				if (!child.AbsoluteVisible())
					continue;

				Vector2 offset = cumulativeOffset + offsets[i];
				Rect rect = child.GetComponentSize();
				rect.x += offset.x;
				rect.y += offset.y;

				bool enabled = GUI.enabled;
				Matrix4x4 matrix = GUI.matrix;
				GUI.enabled = child.AbsoluteEnabled();
				if (child.Rotation != 0f)
					GUIUtility.RotateAroundPivot(child.Rotation, new Vector2(rect.x, rect.y) + child.AbsolutePivotPoint());
				if (root != null && rect.Contains(Event.current.mousePosition))
					root.mouseOverEventSender = child;

				GUI.SetNextControlName(child.Id);
				child.Draw(offset);

				GUI.matrix = matrix;
				GUI.enabled = enabled;
			}
		}

		/// <summary>
		/// The rect from 0,0 to the furthest right and bottom edge of the children as they are
		/// placed by DrawChildren.
		/// </summary>
		public Rect GetContentSize(IGUIContainer container, List<IGUIComponent> children)
		{
			IList<Vector2> offsets = this.GetChildOffsets(container, children);
			Rect content = new Rect();
			for (int i = 0; i < children.Count; i++)
			{
				Rect rect = children[i].GetComponentSize();
				content.width = Mathf.Max(content.width, offsets[i].x + rect.x + rect.width);
				content.height = Mathf.Max(content.height, offsets[i].y + rect.y + rect.height);
			}
			return content;
		}
		#endregion
	}
}
