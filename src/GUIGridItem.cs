using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	/// <summary>
	/// One cell of a GUISelectionGrid, drawn as a toggle; it may hold children of its own.
	/// </summary>
	[AddComponentMenu("")]
	public class GUIGridItem : AGUIContainer, IGUIGridItem
	{
		#region Private members
		[SerializeField] private bool selected;
		#endregion

		#region Public properties
		public bool Selected
		{
			get { return this.selected; }
			set { this.selected = value; }
		}

		public override GUIStyle DefaultStyle
		{
			get { return this.Skin.button; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// A click that turns the item on selects it through its grid, which deselects the others
		/// and raises SelectedDelegate.
		/// </summary>
		public override void Draw(Vector2 cumulativeOffset)
		{
			Rect rect = this.GetComponentSize();
			rect.x += cumulativeOffset.x;
			rect.y += cumulativeOffset.y;
			if (GUI.Toggle(rect, this.Selected, "", this.Style) && !this.Selected)
				(this.Parent as GUISelectionGrid).SelectGridItem(this);

			base.Draw(cumulativeOffset);
		}
		#endregion
	}
}
