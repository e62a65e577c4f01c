/*
 * Group component that also owns a template list, created against its own transform the first time
 * the property is read or written.
 */
using UnityEngine;
using ALVITIA.Apex.ColdGUI;

/// <summary>
/// An empty menu path keeps this component out of Unity's Add Component menu.
/// </summary>
[AddComponentMenu ("")]
public class GUIDataGroup: GUIGroup, IGUIDataGroup
{					
	#region GUIDataGroup PROPERTIES
	private IGUITemplateList templateList;
	
	public IGUITemplateList TemplateList
	{
		get 
		{
			if (templateList == null)
				templateList = new GUITemplateList(this.transform);	
			
			return templateList;
		}
		// Assigning does not swap the stored list: Compare edits it in place to hold the given
		// list's items, so the object bound to this transform is kept, and a null value throws
		// inside Compare.
		set
		{
			if (templateList == null)
				templateList = new GUITemplateList(this.transform);	
			
			SGUITemplateUtilities.Compare(ref templateList, value);
		}
	}
	#endregion
}
