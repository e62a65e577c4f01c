/*
 * Container component that also carries a Selected flag.
 */
using System;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUIGridItem : IComparable, IGUIComponent, IGUIContainer
	{
		bool Selected {get; set; }
	}
}
