// A plain stand-in for the Unity engine's immediate-mode GUI: it takes mouse and key input from
// Event.current, keeps the group origin and GUI.matrix, and records each control and texture drawn
// in GUI.Drawn, with its rect on the screen, for the host to read and clear between frames.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown,
		MouseUp,
		MouseDrag,
		KeyDown,
		Repaint
	}

	public class Event
	{
		private static Event currentEvent;
		private Vector2 screenPosition;

		/// <summary>
		/// Set by the host; a Repaint event when nothing else is set.
		/// </summary>
		public static Event current
		{
			get { return currentEvent ?? (currentEvent = new Event()); }
			set { currentEvent = value; }
		}

		public EventType type { get; set; } = EventType.Repaint;

		public char character { get; set; }

		/// <summary>
		/// Set in screen pixels; read in the current GUI space.
		/// </summary>
		public Vector2 mousePosition
		{
			get { return GUI.matrix.inverse.MultiplyPoint(screenPosition) - GUI.Origin; }
			set { screenPosition = value; }
		}
	}

	public class GUIStyle
	{
		public string name { get; set; }
	}

	public class GUISkin
	{
		public GUIStyle box { get; set; } = new GUIStyle { name = "box" };
		public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
		public GUIStyle toggle { get; set; } = new GUIStyle { name = "toggle" };
		public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
		public GUIStyle textField { get; set; } = new GUIStyle { name = "textField" };
		public GUIStyle horizontalSlider { get; set; } = new GUIStyle { name = "horizontalSlider" };
		public GUIStyle horizontalSliderThumb { get; set; } = new GUIStyle { name = "horizontalSliderThumb" };
		public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];

		/// <summary>
		/// The style of that name among the skin's styles and its custom styles, else null.
		/// </summary>
		public GUIStyle FindStyle(string styleName)
		{
			List<GUIStyle> styles = new List<GUIStyle> { box, button, toggle, label, textField, horizontalSlider, horizontalSliderThumb };
			styles.AddRange(customStyles);
			return styles.Find(style => style != null && style.name == styleName);
		}
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			GUI.matrix = GUI.matrix * Matrix4x4.AroundPivot(scale.x, 0f, 0f, scale.y, pivotPoint + GUI.Origin);
		}

		/// <summary>
		/// Positive angles turn clockwise on the screen, whose y axis points down.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			double radians = angle * Math.PI / 180.0;
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			GUI.matrix = GUI.matrix * Matrix4x4.AroundPivot(cos, -sin, sin, cos, pivotPoint + GUI.Origin);
		}
	}

	public static class GUI
	{
		/// <summary>
		/// One control or texture as it was drawn: Rect is on the screen, Rotation in degrees.
		/// </summary>
		public class DrawnItem
		{
			public string Kind;
			public string Text;
			public string Style;
			public Rect Rect;
			public float Rotation;
			public float Alpha;
			public bool Enabled;
			public Color Color;
		}

		public static readonly List<DrawnItem> Drawn = new List<DrawnItem>();

		private static readonly Stack<Vector2> origins = new Stack<Vector2>();
		private static readonly Dictionary<string, Rect> namedControls = new Dictionary<string, Rect>();
		private static string nextControlName;
		private static Rect? keyboardControl;

		public static GUISkin skin { get; set; } = new GUISkin();
		public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
		public static bool enabled { get; set; } = true;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		/// <summary>
		/// Where the open groups and scroll views put 0,0, before GUI.matrix.
		/// </summary>
		internal static Vector2 Origin { get; private set; }

		public static void BeginGroup(Rect position)
		{
			Open(new Vector2(position.x, position.y));
		}

		public static void EndGroup()
		{
			Origin = origins.Pop();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Open(new Vector2(position.x, position.y) - scrollPosition);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			EndGroup();
		}

		private static void Open(Vector2 offset)
		{
			origins.Push(Origin);
			Origin += offset;
		}

		public static void SetNextControlName(string name)
		{
			nextControlName = name;
		}

		public static void FocusControl(string name)
		{
			Rect control;
			if (namedControls.TryGetValue(name, out control))
				keyboardControl = control;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Control("Label", position, text, style);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Control("Button", position, text, style);
			return Clicked(position);
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			if (Clicked(position))
				value = !value;
			Control("Toggle", position, value.ToString(), style);
			return value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			Event e = Event.current;
			if (enabled && (e.type == EventType.MouseDown || e.type == EventType.MouseDrag) && position.Contains(e.mousePosition))
				value = leftValue + (e.mousePosition.x - position.x) / position.width * (rightValue - leftValue);
			Control("HorizontalSlider", position, value.ToString(CultureInfo.InvariantCulture), slider);
			return value;
		}

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			text = TypeInto(position, text, maxLength);
			Control("TextField", position, text, style);
			return text;
		}

		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style)
		{
			password = TypeInto(position, password, maxLength);
			Control("PasswordField", position, new string(maskChar, password.Length), style);
			return password;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("Texture", position, null, null).Color = image.uploaded[0];
		}

		private static bool Clicked(Rect position)
		{
			return enabled && Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);
		}

		/// <summary>
		/// A text control is known by its rect in the open groups, the same from frame to frame.
		/// </summary>
		private static string TypeInto(Rect position, string text, int maxLength)
		{
			Event e = Event.current;
			Rect control = Unclipped(position);
			if (!enabled)
				return text;
			if (e.type == EventType.MouseDown && position.Contains(e.mousePosition))
				keyboardControl = control;
			else if (e.type == EventType.KeyDown && keyboardControl.Equals(control))
			{
				if (e.character == '\b')
					return text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
				if (maxLength <= 0 || text.Length < maxLength)
					return text + e.character;
			}
			return text;
		}

		private static void Control(string kind, Rect position, string text, GUIStyle style)
		{
			Record(kind, position, text, style);
			if (nextControlName != null)
				namedControls[nextControlName] = Unclipped(position);
			nextControlName = null;
		}

		private static Rect Unclipped(Rect position)
		{
			return new Rect(position.x + Origin.x, position.y + Origin.y, position.width, position.height);
		}

		private static DrawnItem Record(string kind, Rect position, string text, GUIStyle style)
		{
			Matrix4x4 m = matrix;
			Vector2 topLeft = m.MultiplyPoint(new Vector2(position.x, position.y) + Origin);
			float scaleX = (float)Math.Sqrt(m.m00 * m.m00 + m.m10 * m.m10);
			float scaleY = (float)Math.Sqrt(m.m01 * m.m01 + m.m11 * m.m11);
			DrawnItem item = new DrawnItem {
				Kind = kind, Text = text, Style = style == null ? null : style.name,
				Rect = new Rect(topLeft.x, topLeft.y, position.width * scaleX, position.height * scaleY),
				Rotation = (float)(Math.Atan2(m.m10, m.m00) * 180.0 / Math.PI), Alpha = color.a, Enabled = enabled };
			Drawn.Add(item);
			return item;
		}
	}
}
