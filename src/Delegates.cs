/*
 * Callback signatures for component events; each passes the raising component as sender, and all
 * but VoidDelegate also pass one value of the named type.
 */
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public class Delegates
	{
		public delegate void StringDelegate(IGUIComponent sender, string o);
		public delegate void BoolDelegate(IGUIComponent sender, bool o);
		public delegate void FloatDelegate(IGUIComponent sender, float o);
		public delegate void Vector2Delegate(IGUIComponent sender, Vector2 o);
		public delegate void VoidDelegate(IGUIComponent sender);
	}
}
