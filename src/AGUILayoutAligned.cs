using System;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	/// <summary>
	/// Base for the layouts that line their children up with a gap between them.
	/// </summary>
	[Serializable]
	public abstract class AGUILayoutAligned : AGUILayout
	{
		#region Private members
		[SerializeField] private float gap;
		#endregion

		#region Public properties
		public float Gap
		{
			get { return this.gap; }
			set { this.gap = value; }
		}
		#endregion
	}
}
