using System.Collections.Generic;
using System.Linq;
using ALVITIA.Apex.ColdGUI;
using UnityEngine;
using Xunit;

// The stand-in's GUI state is global, as the engine's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gui.Tests
{
	/// <summary>
	/// Builds component trees as the engine does and plays frames through the root's OnGUI.
	/// </summary>
	static class Scene
	{
		public static GUIRoot Root(int screenWidth = 800, int screenHeight = 600)
		{
			Screen.SetResolution(screenWidth, screenHeight, false);
			GUIRoot root = new GameObject("root").AddComponent<GUIRoot>();
			root.Width = 800;
			root.Height = 600;
			root.LayoutType = GUILayoutType.GUILayoutBasic;
			return root;
		}

		public static T Add<T>(Component parent, float x = 0, float y = 0, float width = 100, float height = 20) where T : AGUIComponent
		{
			GameObject go = new GameObject(typeof(T).Name);
			go.transform.parent = parent.transform;
			T component = go.AddComponent<T>();
			component.TranslateX = x;
			component.TranslateY = y;
			component.Width = width;
			component.Height = height;
			return component;
		}

		public static List<GUI.DrawnItem> Frame(GUIRoot root, EventType type = EventType.Repaint, float x = -1, float y = -1, char character = '\0')
		{
			Event.current = new Event { type = type, mousePosition = new Vector2(x, y), character = character };
			GUI.Drawn.Clear();
			root.gameObject.SendMessage("OnGUI");
			return GUI.Drawn;
		}

		public static void Click(GUIRoot root, float x, float y)
		{
			Frame(root, EventType.MouseDown, x, y);
			Frame(root, EventType.MouseUp, x, y);
		}

		public static List<GUI.DrawnItem> Drawn(GUIRoot root, string kind)
		{
			return Frame(root).Where(item => item.Kind == kind).ToList();
		}
	}
}
