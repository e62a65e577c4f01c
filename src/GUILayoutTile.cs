using UnityEngine;
using System.Collections.Generic;
using System;

namespace ALVITIA.Apex.ColdGUI
{
	[Serializable]
	[AddComponentMenu("")]
	public class GUILayoutTile : AGUILayout
	{
		#region Private members
		[SerializeField] private GUILayoutOrientation.LayoutOrientation orientation;
		[SerializeField] private float horizontalGap;
		[SerializeField] private float verticalGap;
		#endregion

		#region Public properties
		/// <summary>
		/// Orientation. A layout can be ordered in either Rows or Columns.
		/// <para>
		/// Row orientation means that there will be a set height in each row. Eg, all tiles will
		/// be the same height. If a tile expands to greater height than others in the row, all tiles
		/// in that row will expand in height that much.
		/// </para>
		/// <para>
		/// Column orientation means that tiles will have a fixed width in each column. This is similar
		/// to the row layout, only swapping horizontal and vertical around.
		/// </para>
		/// </summary>
		/// <value>The orientation.</value>
		public GUILayoutOrientation.LayoutOrientation Orientation
		{
			get { return this.orientation; }
		}
		
		public float HorizontalGap
		{
			get { return this.horizontalGap; }
			set { this.horizontalGap = value; }
		}
		
		public float VerticalGap
		{
			get { return this.verticalGap; }
			set { this.verticalGap = value; }
		}
		#endregion

		/// <summary>
		/// Wraps children into rows or columns inside the container's size. A child larger than the
		/// whole container still gets placed, on a line of its own, and overflows.
		/// </summary>
		public override IList<Vector2> GetChildOffsets(IGUIContainer container, List<IGUIComponent> children)
		{
			IList<Vector2> offsets = new List<Vector2>(children.Count);
		
			float currentX = 0.0f;
			float currentY = 0.0f;
			float highestY = 0.0f;
			float highestX = 0.0f;
			
			switch (this.Orientation)
			{
				case GUILayoutOrientation.LayoutOrientation.Rows:
				{
					// Rows order as many children per row (horizontally) as possible.
					// Once the width is exhausted, a new row is ordered of height equal to the
					// tallest element on the previous row.
					// Result = tiles or blocks.
					
					float totalWidth = container.GetComponentSize().width;
					foreach (IGUIComponent child in children)
					{
						// Determine if the child fits in the current row...
						if (currentX > 0.0f && (currentX + child.GetComponentSize().width) > totalWidth)
						{
							// Child cannot fit in this row.
							currentX = 0.0f;
							currentY += (highestY + this.VerticalGap);
							highestY = 0.0f;
						}
					
						offsets.Add(new Vector2(currentX, currentY));
						// HorizontalGap is added after every child, so the fit test on the next
						// child includes the gap before it but not one after it.
						currentX += (child.GetComponentSize().width + this.HorizontalGap);
						if (child.GetComponentSize().height > highestY)
							highestY = child.GetComponentSize().height;
					}
					return offsets;
				}
				case GUILayoutOrientation.LayoutOrientation.Columns:
				{
					float totalHeight = container.GetComponentSize().height;
					foreach (IGUIComponent child in children)
					{
						// Mirror of the row case: an overflowing child starts a new column right
						// of the widest child so far plus HorizontalGap.
						if (currentY > 0.0f && (currentY + child.GetComponentSize().height) > totalHeight)
						{
							currentY = 0.0f;
							currentX += (highestX + this.HorizontalGap);
							highestX = 0.0f;
						}

						offsets.Add(new Vector2(currentX, currentY));
						currentY += (child.GetComponentSize().height + this.VerticalGap);
						if (child.GetComponentSize().width > highestX)
							highestX = child.GetComponentSize().width;
					}
					return offsets;
				}
			}
			// Reached only for an orientation value outside the enum; the list then holds no
			// offsets.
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
				return GUILayoutType.GUILayoutTile;
			}
		}
	}
}
