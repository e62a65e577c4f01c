/*
 * Type with a string identifier, initialized either from a string or from another IGUIType.
 */
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	public interface IGUIType 
	{
		string Identifier{get;}
		
		void Initialize(IGUIType original);
		void Initialize(string identifier);
	}
}
