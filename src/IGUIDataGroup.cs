/*
 * Same template-list contract as IGUIDataContainer, declared separately for groups.
 */
using System;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUIDataGroup : IComparable, IGUIComponent
	{
		IGUITemplateList TemplateList { get; set; }
	}
}
