using static ALVITIA.Apex.ColdGUI.Delegates;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI {
/// <summary>
/// This class when added to an object, instansiated and added
/// to the component tree displays a 'button' on the screen.
/// This has both a function and visible guide until ColdGUI
/// becomes more component wiki like.
/// </summary>
[AddComponentMenu("")]
public class GUIButton : AGUIComponent {
	/// <summary>
	/// Screen position of the last draw, including the cumulative offset. It is updated on every
	/// Draw.
	/// </summary>
	public float screenX = 0f;
	public float screenY = 0f;
	
	public event VoidDelegate ButtonDelegate;

    /// <summary>
    /// Used to hold the 'label' to be displayed in the Inspector.  The
    /// label is the text that appears next to the button (if an image is
    /// assigned to the button then it is usually best to leave the label
    /// as empty).
    /// </summary>
    [SerializeField]
    private string label = "";

	public override void Draw(Vector2 cumulativeOffset) {
		Rect rect = GetComponentSize();
		rect.x += cumulativeOffset.x;
		rect.y += cumulativeOffset.y;
		screenX = rect.x;
		screenY = rect.y;
		// GUI.Button is true only on the event where the click completes, so listeners fire once
		// per click and receive this button.
		if (GUI.Button(rect, Label, Style) && ButtonDelegate != null) {
            ButtonDelegate(this);
        }
    }

    public string Label {
        get {
            return label;
        }
        set {
            label = value;
        }
    }
	
	public override GUIStyle DefaultStyle {
		get {
			return Skin.button;
		}
	}
}
}
