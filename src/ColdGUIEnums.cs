/*
 * Enumerations for the root's GUI scale mode and for the arrangement a container's layout uses.
 */
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public enum ColdGUIScaleMode
	{
		NoScale,
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	};
	
	public enum GUILayoutType
	{
		GUILayoutHorizontal,
		GUILayoutVertical,
		GUILayoutTile,
		GUILayoutBasic
	};
}
