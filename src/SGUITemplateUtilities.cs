/*
 * Helpers that turn templates into GameObjects and keep one template list in step with another.
 * BuildComponentFromTemplate creates one GameObject per template, recursing through child
 * templates; Compare edits the first list in place until it holds the second list's items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public static class SGUITemplateUtilities
	{	
		public static void BuildComponentFromTemplate(IGUITemplate template, Transform parent)
		{			
			GameObject newComponent = new GameObject(template.ComponentType);
			newComponent.transform.parent = parent;
			// Parenting happens before the component is added, and the as cast yields null when
			// the named type is not an IGUIComponent.
			var constructedComponent = newComponent.AddComponent(template.ComponentType) as IGUIComponent;
			
			template.ApplyProperties(constructedComponent);
			template.ApplyEvents(constructedComponent);	
			
			// Set before recursing so child templates are built under this new object; building
			// the same template again overwrites it.
			template.ReferencedObject = newComponent.transform;
			
			foreach (IGUITemplate childTemplate in template.ChildTemplates)
			{
				BuildComponentFromTemplate(childTemplate, template.ReferencedObject);
			}	
		}
		
		/// <summary>
		/// Matching uses Contains, so template equality decides. Example: old [A,B], new [C,B]
		/// removes A, then appends C, giving [B,C], so order is not copied.
		/// </summary>
		public static void Compare (ref IGUITemplateList oldList, IGUITemplateList newList)
		{
			List<IGUITemplate> itemsToAdd = new List<IGUITemplate>();
			List<IGUITemplate> itemsToRemove = new List<IGUITemplate>();
			
			foreach(IGUITemplate oldTemplate in oldList)
			{
				if (!newList.Contains(oldTemplate))
					itemsToRemove.Add (oldTemplate);
			}
			
			foreach(IGUITemplate newTemplate in newList)
			{
				if (!oldList.Contains(newTemplate))
					itemsToAdd.Add (newTemplate);
			}
			
			// Removals and additions are collected first so neither list changes while it is
			// enumerated.
			foreach(IGUITemplate oldTemplate in itemsToRemove)
			{
				oldList.Remove (oldTemplate);
			}
			
			foreach(IGUITemplate newTemplate in itemsToAdd)
			{
				oldList.Add (newTemplate);
			}
		}	
	}
}
