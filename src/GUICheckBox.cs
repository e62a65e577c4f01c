using static ALVITIA.Apex.ColdGUI.Delegates;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI {

/// <summary>
/// This class when added to an object, instansiated and added
/// to the component tree displays a 'checkbox' on the screen.
/// This has both a function and visible guide until ColdGUI
/// becomes more component wiki like.
/// </summary>
[AddComponentMenu("")]
public class GUICheckBox : AGUIComponent {
	
	public event BoolDelegate ToggleDelegate;

    [SerializeField]
    private string label = "";

    [SerializeField]
    private bool selected = false;

	public override void Draw(Vector2 cumulativeOffset) {
		// The offset shifts a copy of the cached rect; the cache itself stays in parent space.
		Rect rect = GetComponentSize();
		rect.x += cumulativeOffset.x;
		rect.y += cumulativeOffset.y;
		// The state is read before the toggle is drawn. Listeners fire only when the toggle
		// returns a different value, and they receive this checkbox and the new state.
		bool oldState = selected;
		bool newState = GUI.Toggle(rect, Selected, Label, Style);
		if (oldState != newState) {
            Selected = newState;
            if (ToggleDelegate != null) {
                ToggleDelegate(this, Selected);
            }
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
    
    public bool Selected {
        get {
            return selected;
        }
        set {
            selected = value;
        }
    }
    
	public override GUIStyle DefaultStyle {
		get {
			return Skin.toggle;
		}
	}
}
}
