using System;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	/// <summary>
	/// Base for the serialized GUI types, known by their identifier.
	/// </summary>
	[Serializable]
	public abstract class AGUIType : IGUIType
	{
		#region Private members
		[SerializeField] private string identifier;
		#endregion

		#region Public properties
		public string Identifier
		{
			get { return this.identifier; }
		}
		#endregion

		#region Public methods
		public void Initialize(IGUIType original)
		{
			this.identifier = original.Identifier;
		}

		public void Initialize(string identifier)
		{
			this.identifier = identifier;
		}
		#endregion
	}
}
