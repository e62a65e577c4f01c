using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	[AddComponentMenu("")]
	public class GUILabel : AGUIComponent
	{
		#region Private members
		[SerializeField] private string text = "label text";

		#endregion

		#region Public properties

		/// <summary>
		/// The string to display
		/// </summary>
		/// <value>The text.</value>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

				
		#endregion
		
		#region Public methods
		/// <summary>
		/// Draw using GUI.
		/// </summary>
		/// <param name="cumulativeOffset">The offset for positioning.</param>
		public override void Draw(Vector2 cumulativeOffset)
		{
			// The rect from GetComponentSize is local to the parent; adding the accumulated offset
			// of every ancestor places the label in the enclosing group's space.
			Rect rect = this.GetComponentSize();
			rect.x += cumulativeOffset.x;
			rect.y += cumulativeOffset.y;
			GUI.Label(rect, this.Text, this.Style);
		}

		/// <summary>
		/// Gets a GUIStyle from the skin based on the unique name (on the skin).
		/// </summary>
		/// <value>The default GUIStyle</value>
		public override GUIStyle DefaultStyle
		{
			get
			{
				return this.Skin.label;
			}
		}

		#endregion
	}
}
