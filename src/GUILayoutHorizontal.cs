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
	public class GUILayoutHorizontal : AGUILayoutAligned
	{
		/// <summary>
		/// Children run left to right: each offset is the sum of earlier widths plus one Gap per
		/// earlier child. Widths 50 and 30 with Gap 5 give offsets 0, 55. No gap follows the last
		/// child.
		/// </summary>
		public override IList<Vector2> GetChildOffsets(IGUIContainer container, List<IGUIComponent> children)
		{
			IList<Vector2> offsets = new List<Vector2>(children.Count);

			// Use this to grow the left offset of each child.
			float leftOffset = 0.0f;
			foreach (IGUIComponent child in children)
			{
				offsets.Add(new Vector2(leftOffset, 0.0f));
				leftOffset += (child.GetComponentSize().width + this.Gap);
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
				return GUILayoutType.GUILayoutHorizontal;
			}
		}
	}
}
