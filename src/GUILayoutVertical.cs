using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	// Child sizes no longer propagate to the components. This is to keep ReuseableGUI small in size
	// and also because some components (labels) have inheriently variable sizes that should not be overwritten.
	// Use a GUIDivider instead, and place a single label inside the divider.	

	[Serializable]
	[AddComponentMenu("")]
	public class GUILayoutVertical : AGUILayoutAligned
	{
		/// <summary>
		/// Children stack top to bottom; heights 20 and 40 with Gap 4 give offsets 0, 24.
		/// </summary>
		public override IList<Vector2> GetChildOffsets(IGUIContainer container, List<IGUIComponent> children)
		{
			IList<Vector2> offsets = new List<Vector2>(children.Count);

			float topOffset = 0.0f;
			foreach (IGUIComponent child in children)
			{
				offsets.Add(new Vector2(0.0f, topOffset));
				topOffset += (child.GetComponentSize().height + this.Gap);
			}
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
				return GUILayoutType.GUILayoutVertical;
			}
		}
	}
}
