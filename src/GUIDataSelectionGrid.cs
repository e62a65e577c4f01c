/*
 * Selection grid with the same template list as GUIDataGroup, created on first read or write
 * against this object's transform.
 */
using UnityEngine;
using ALVITIA.Apex.ColdGUI;

/// <summary>
/// An empty menu path keeps this component out of Unity's Add Component menu.
/// </summary>
[AddComponentMenu("")]
public class GUIDataSelectionGrid: GUISelectionGrid, IGUIDataContainer
{					
	#region GUIDataSelectionGrid PROPERTIES
	private IGUITemplateList templateList;
	
	public IGUITemplateList TemplateList
	{
		get 
		{
			if (templateList == null)
				templateList = new GUITemplateList(this.transform);	
			
			return templateList;
		}
		// The stored list object stays the same; Compare removes items missing from value and
		// appends new ones, so item order can differ from value's, and a null value throws.
		set
		{
			if (templateList == null)
				templateList = new GUITemplateList(this.transform);	
			
			SGUITemplateUtilities.Compare(ref templateList, value);
		}
	}
	#endregion
}
