using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	[Serializable]
	[AddComponentMenu("")]
	public class GUILayoutBasic : AGUILayout
	{
		/// <summary>
		/// Every child sits at the container's origin, so children overlap; the list always has one
		/// entry per child, in child order.
		/// </summary>
		public override IList<Vector2> GetChildOffsets(IGUIContainer container, List<IGUIComponent> children)
		{
			IList<Vector2> offsets = new List<Vector2>(children.Count);

			foreach (IGUIComponent child in children)
				offsets.Add(Vector2.zero);
			return offsets;
		}

		/// <summary>
		/// Gets the type of the layout.
		/// </summary>
		/// <value>The type of the layout.</value>
		public override GUILayoutType Type
		{
			get
			{
				return GUILayoutType.GUILayoutBasic;
			}
		}
	}
}
