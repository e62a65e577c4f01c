using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	/// <summary>
	/// A plain group of components, laid out by its layout.
	/// </summary>
	[AddComponentMenu("")]
	public class GUIGroup : AGUIContainer
	{
		#region Public properties
		public override GUIStyle DefaultStyle
		{
			get { return this.Skin.box; }
		}
		#endregion
	}
}
