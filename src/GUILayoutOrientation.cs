using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public class GUILayoutOrientation : AGUIType
	{
		public enum LayoutOrientation
		{
			/// <summary>
			/// The enum values are stored by Unity serialization; reordering them changes what
			/// saved layouts mean.
			/// </summary>
			Rows,	// This means each row will be of fixed height.
			Columns	// This means each column will be of fixed width.
		}
		
		#region Private members
		[HideInInspector]
		[SerializeField] LayoutOrientation value;
		#endregion

		#region Public properties
		public LayoutOrientation Value
		{
			get { return this.value; }
			set { this.value = value; }
		}
		#endregion
	}
}
