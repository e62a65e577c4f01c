// Does the engine's part for one screen: creates its objects as a scene would hold them, then reads
// input lines (screen W H, click X Y, drag X Y, type TEXT), delivers each event through the root's
// OnGUI and prints what the next Repaint frame drew.
using System;
using System.Globalization;
using ALVITIA.Apex.ColdGUI;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Every component added by Add is parented under this object, and each event reaches the tree
	/// only through its SendMessage("OnGUI").
	/// </summary>
	static GameObject rootObject;
	/// <summary>
	/// The last mouse position in screen pixels from a click or drag line; it is carried into every
	/// later event, including key and Repaint events, so mouse-over keeps reporting that point.
	/// </summary>
	static Vector2 mouse;

	/// <summary>
	/// The parent is set before AddComponent because the stub sends OnEnable inside AddComponent,
	/// so the component is already under the root when it is enabled.
	/// </summary>
	static T Add<T>(string name, float width, float height) where T : AGUIComponent
	{
		GameObject go = new GameObject(name);
		go.transform.parent = rootObject.transform;
		T component = go.AddComponent<T>();
		component.Width = width;
		component.Height = height;
		return component;
	}

	static void Print(IGUIComponent sender, string what, object value)
	{
		Console.WriteLine("{0} {1}: {2}", ((Component)sender).gameObject.name, what, value);
	}

	static void Send(EventType type, char character)
	{
		Event.current = new Event { type = type, character = character, mousePosition = mouse };
		// Drawn is cleared before every event, so after a Repaint it holds only that frame's
		// items.
		GUI.Drawn.Clear();
		rootObject.SendMessage("OnGUI");
	}

	static void Repaint()
	{
		Send(EventType.Repaint, '\0');
		foreach (GUI.DrawnItem item in GUI.Drawn)
			Console.WriteLine("  {0} \"{1}\" {2} {3}", item.Kind, item.Text, item.Style, item.Rect);
	}

	static void Main()
	{
		rootObject = new GameObject("root");
		GUIRoot root = rootObject.AddComponent<GUIRoot>();
		root.Width = 800;
		root.Height = 600;
		root.GUIScaleMode = ColdGUIScaleMode.ScaleToFit;
		root.DrawBorders = true;
		root.LayoutType = GUILayoutType.GUILayoutVertical;
		((AGUILayoutAligned)root.Layout).Gap = 10;
		root.MouseOverDelegate += (sender, position) => Print(sender, "mouse over", position);

		Add<GUILabel>("title", 300, 30).Text = "Sign in";
		GUITextField name = Add<GUITextField>("name", 300, 30);
		name.Id = "name";
		name.InputDelegate += (sender, text) => Print(sender, "input", text);
		GUITextField password = Add<GUITextField>("password", 300, 30);
		password.displayAsPassword = true;
		password.InputDelegate += (sender, text) => Print(sender, "input", text);
		GUICheckBox remember = Add<GUICheckBox>("remember", 300, 30);
		remember.Label = "Remember me";
		remember.ToggleDelegate += (sender, on) => Print(sender, "toggle", on);
		GUISlider volume = Add<GUISlider>("volume", 300, 20);
		volume.MaxValue = 10;
		volume.SliderDelegate += (sender, value) => Print(sender, "slider", value);
		GUISelectionGrid grid = Add<GUISelectionGrid>("grid", 300, 40);
		grid.LayoutType = GUILayoutType.GUILayoutTile;
		grid.GridItemDefaultWidth = 1f / 3f;
		grid.GridItemDefaultHeight = 1f;
		grid.SelectedDelegate += sender => Print(sender, "selected", ((IGUIGridItem)sender).Selected);
		for (int i = 0; i < 3; i++)
			grid.AddGridItem();
		GUIButton ok = Add<GUIButton>("ok", 120, 30);
		ok.Label = "OK";
		// The closure reads ok.Label when the button is pressed, not when the handler is added.
		ok.ButtonDelegate += sender => Print(sender, "button", ok.Label);

		// Prints the first frame before any input is read.
		Repaint();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			// The limit of 2 keeps everything after the first space whole, so "type a b" types the
			// three characters a, space and b.
			string[] words = line.Trim().Split(' ', 2);
			string[] numbers = words.Length > 1 ? words[1].Split(' ') : new string[0];
			switch (words[0])
			{
				case "screen":
					Screen.SetResolution(int.Parse(numbers[0]), int.Parse(numbers[1]), false);
					break;
				case "click":
				case "drag":
					// The invariant culture makes "12.5" parse the same whatever the machine's
					// locale is.
					mouse = new Vector2(float.Parse(numbers[0], CultureInfo.InvariantCulture), float.Parse(numbers[1], CultureInfo.InvariantCulture));
					// A click sends MouseDown and then MouseUp at the same point: the stub GUI
					// focuses text fields on MouseDown and counts button and toggle clicks on
					// MouseUp. A drag sends only MouseDrag, which moves sliders.
					if (words[0] == "click")
						Send(EventType.MouseDown, '\0');
					Send(words[0] == "click" ? EventType.MouseUp : EventType.MouseDrag, '\0');
					break;
				case "type":
					// Each character becomes its own KeyDown event, so text fields receive it one
					// key at a time.
					foreach (char c in words[1])
						Send(EventType.KeyDown, c);
					break;
			}
			// Every line, including an unknown command, ends with a repaint of the whole screen.
			Repaint();
		}
	}
}
