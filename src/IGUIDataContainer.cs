/*
 * Component whose content is described by a list of templates.
 */
using System;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUIDataContainer : IComparable, IGUIComponent
	{
		IGUITemplateList TemplateList { get; set; }
	}
}
