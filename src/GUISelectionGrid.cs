/*
 * Builds a grid container of grid items, each a new child GameObject carrying a GUIGridItem whose
 * size and style come from the grid's default fields. AddGridItem creates and configures an item
 * and hands it to SelectGridItem when the grid was empty. SelectGridItem clears Selected on the
 * children, marks the given item and raises SelectedDelegate with it.
 */
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	/// <summary>
	/// A GUI selection grid.
	/// 
	/// </summary>
	[AddComponentMenu("")]
	public class GUISelectionGrid : AGUIContainer
	{
		#region Private members
		/// <summary>
		/// These defaults act as relative sizes, because AddGridItem sets RelativeWidth and
		/// RelativeHeight on every item it creates.
		/// </summary>
		[SerializeField] float gridItemDefaultWidth = 0.1f;
		[SerializeField] float gridItemDefaultHeight = 0.1f;
		[SerializeField] string gridItemDefaultStyle = "GridItem";
		#endregion

		#region Public properties

		/// <summary>
		/// Gets the default GUI style.
		/// </summary>
		/// <value>The default GUI style.</value>
		public override GUIStyle DefaultStyle
		{
			get
			{
				return this.Skin.label;
			}
		}

		public float GridItemDefaultWidth
		{
			get { return this.gridItemDefaultWidth; }
			set { gridItemDefaultWidth = value; }
		}

		public float GridItemDefaultHeight
		{
			get { return this.gridItemDefaultHeight; }
			set { gridItemDefaultHeight = value; }
		}
		
		public string GridItemDefaultStyle
		{
			get { return this.gridItemDefaultStyle; }
			set { this.gridItemDefaultStyle = value; }
		}
		
		public event Delegates.VoidDelegate SelectedDelegate;

		#endregion

		#region Public methods

		/// <summary>
		/// Add a GUIGridItem to the grid.
		/// </summary>
		public IGUIGridItem AddGridItem()
		{
			// The child count before adding serves as both name suffix and Order, so the third
			// item added is "GUIGridItem 2" with Order 2.
			int count = this.Children.Count;
			GameObject go = new GameObject("GUIGridItem " + count);
			go.transform.parent = this.transform;
			
			bool makeSelectedImmediately = false;
			if (count == 0)
				makeSelectedImmediately = true;
				
			IGUIGridItem gridItem = go.AddComponent<GUIGridItem>();
			gridItem.RelativeWidth = true;
			gridItem.RelativeHeight = true;
			
			gridItem.CustomStyleName = this.GridItemDefaultStyle;
			
			gridItem.Order = count;
			gridItem.Width = this.GridItemDefaultWidth;
			gridItem.Height = this.GridItemDefaultHeight;
			
			if(makeSelectedImmediately)
			{
				this.SelectGridItem(gridItem);	
			}
			
			return gridItem;
		}
		
		/// <summary>
		/// Deselecting first leaves the given item as the only selected child before listeners are
		/// told.
		/// </summary>
		public void SelectGridItem(IGUIGridItem gridItem)
		{
			// Deselect all items in this grid.
			foreach (GUIGridItem item in this.Children)
			{
				item.Selected = false;
			}
			
			gridItem.Selected = true;

			if (SelectedDelegate != null)
			{
				SelectedDelegate(gridItem);
			}			
		}
		#endregion
	}
}
