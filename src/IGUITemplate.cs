/*
 * Description of a component to build: a type name, property and event setup applied to a built
 * component, nested child templates, and the transform last built.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUITemplate
	{	
		void ApplyEvents(IGUIComponent component);
		void ApplyProperties(IGUIComponent component);
		
		List<IGUITemplate> ChildTemplates{get;}
		string ComponentType {get;}
		Transform ReferencedObject {get;set;}
	}
}
