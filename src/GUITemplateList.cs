using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	/// <summary>
	/// A list of GUI templates.
	/// </summary>
	public class GUITemplateList : List<IGUITemplate>, IGUITemplateList
	{
		#region Private fields
		private Transform parent;
		#endregion

		#region Public properties
		/// <summary>
		/// Gets the parent GameObject.
		/// </summary>
		/// <value>The parent.</value>
		public Transform Parent
		{
			get { return this.parent; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Initializes a new instance of the <see cref="ALVITIA.Apex.ColdGUI.GUITemplateList"/> class.
		/// </summary>
		/// <param name='parent'>
		/// Parent.
		/// </param>
		public GUITemplateList(Transform parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Adds the specified template to the list.
		/// </summary>
		/// <param name='template'>Template.</param>
		public void Add(IGUITemplate template)
		{
			// Without a parent the template is only stored, and no component is built for it.
			if (Parent != null)
			{
				// We have a parent for this list.
				SGUITemplateUtilities.BuildComponentFromTemplate(template, Parent);
			}
			base.Add(template);
		}
		
		/// <summary>
		/// Remove the specified template from the list and from the game.
		/// </summary>
		/// <param name='template'>Template.</param>
		public new bool Remove(IGUITemplate template)
		{
			// Destroys the referenced GameObject even when the template is not in the list; the
			// return value only reports list removal.
			if (template.ReferencedObject != null)
			{
				// The referenced GameObject needs to be destroyed.
				UnityEngine.Object.Destroy(template.ReferencedObject.gameObject);
			}
			return base.Remove(template);
		}
		#endregion
	}
}
