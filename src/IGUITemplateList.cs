/*
 * List of templates that also exposes the Parent transform it belongs to.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUITemplateList : IList<IGUITemplate>
	{
		Transform Parent {get;}
	}
}
