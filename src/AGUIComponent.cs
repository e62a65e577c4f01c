using System;
using static ALVITIA.Apex.ColdGUI.Delegates;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI {
/// <summary>
/// Base for every on-screen component. Size and position are worked out lazily from the serialized
/// editor values and cached until RecalculateComponentSize clears the cache. Each relative flag
/// makes its value a fraction of the parent's size, or of the screen when there is no parent.
/// </summary>
public abstract class AGUIComponent : MonoBehaviour, IComparable, IGUIComponent {
	private bool absolutePivotPointCalculated = false;
    private Vector2 absolutePivotPoint = Vector2.zero;
    [SerializeField]
    [HideInInspector]
    private String customStyleName = "";
    [SerializeField]
    private bool enabled = true;
    [SerializeField]
    private String id = "";
    [SerializeField]
    private int order = 0;
    private IGUIContainer parent;
    [SerializeField]
    private Vector2 pivotPoint = Vector2.zero;
    [SerializeField]
    private bool relativeHeight = false;
    [SerializeField]
    private bool relativeWidth = false;
    [SerializeField]
    private bool relativeX = false;
    [SerializeField]
    private bool relativeY = false;
    [SerializeField]
    private float rotation = 0f;
    [SerializeField]
    private bool visible = true;

    /// <summary>
    /// The first*Set flags let UpdateValueChanges record the starting relative flags on its first
    /// run without converting anything. The old* fields are snapshots used to detect edits made
    /// directly to the serialized fields, which bypass the property setters.
    /// </summary>
    private bool firstRelativeXSet = false;
    private bool firstRelativeYSet = false;
    private bool firstRelativeWidthSet = false;
    private bool firstRelativeHeightSet = false;
    private bool oldRelativeX = false;
    private bool oldRelativeY = false;
    private bool oldRelativeWidth = false;
    private bool oldRelativeHeight = false;
    private float oldTranslateX = 0f;
    private float oldTranslateY = 0f;
    private float oldWidth = 0f;
    private float oldHeight = 0f;
    private float oldScaleX = 1f;
    private float oldScaleY = 1f;
    private Vector2 oldPivotPoint = Vector2.zero;

#region Skin Management    
    /// The skin.  Holds the local skin and has a hide attribute added so that it doesn't display in the editor.
    [SerializeField]
    [HideInInspector]
    private GUISkin skin;
#endregion
    
#region Component Scaling and Position Management
    /// Storage variable for the current components size.  The size is calculated lazily by the
    /// GetComponentSize function the first time it is requested after a change.
    private Rect componentSize = new Rect();

    /// Storage variable if the component size has been calculated.  This prevents time from
    /// being used to calculation the component size continuosly.  This is initialised as
    /// False, set to True when GetComponentSize calculates the size and reset to False by
    /// RecalculateComponentSize.
    private bool componentSizeCalculated = false;

    /// Holds the width of the component as stored in the editor.  This is multiplied by the
    /// scale x variable to get the users expected width of the component.  This value also
    /// changes depending on the relativeWidth boolean variable.
    [SerializeField]
    private float width = 0f;

    /// Holds the scale variable for the x value of the component.  The component size is multiplied 
    /// by this variable.  For standard usage, this would be left as 1 (default) but by setting this
    /// you can use the same component with a slightly different size than the original.
    [SerializeField]
    private float scaleX = 1f;

    /// Holds the scale variable for the y value of the component.  The component size is multiplied 
    /// by this variable.  For standard usage, this would be left as 1 (default) but by setting this
    /// you can use the same component with a slightly different size than the original.
    [SerializeField]
    private float scaleY = 1f;
    
    /// Keeps place of the translate X variable.  This is an offset from the defined x position
    /// of the component's parent (with a 0:0 offset defined as the top left of the parents
    /// component).  This X position is additive, meaning positioning an object at -1f, -1f
    /// will move the component 'left' and 'up' relative to the parents position.
    [SerializeField]
    private float translateX = 0f;

    /// Keeps place of the translate Y variable.  This is an offset from the defined y position
    /// of the component's parent (with a 0:0 offset defined as the top left of the parents
    /// component).  This Y position is additive, meaning positioning an object at -1f, -1f
    /// will move the component 'left' and 'up' relative to the parents position.
    [SerializeField]
    private float translateY = 0f;

    /// Holds the height of the component as stored in the editor.  This is multiplied by the
    /// scale y variable to get the users expected height of the component.  This value also
    /// changes depending on the relativeHeight boolean variable.
    [SerializeField]
    private float height = 0f;
#endregion

#region Methods required for IComparable
    /// Of Type IComparable.  Used to compare two components on the component tree (IGUIComponent)
    /// derived from MonoBehaviour to simply order a naturally unordered tree list.
    public int CompareTo(object o) {
        // Sorts ascending by Order: Order 2 against Order 5 gives -3, so the first sorts before
        // the second.
        return this.Order - (o as IGUIComponent).Order;
    }
#endregion

#region GameComponent overloaded methods
	public virtual void ControlledEnable() {
		if (transform.parent != null && transform.parent.GetComponent<AGUIContainer>() != null) {
			// Registration must come before UpdateValueChanges, which reads the parent's size when
			// converting values after a relative flag has changed.
			parent = transform.parent.GetComponent<AGUIContainer>();
			parent.AddChild(this);
		}
		UpdateValueChanges();
	}
#endregion

#region IGUIComponent Properties
    /// Holds the Skin to be used for the component.  If local then this value will not be null and override
    /// that used by the parent otherwise it will reference the parents skin and ultimately the current GUI skin
    /// if there is no parent.
    public GUISkin Skin {
        get {
            if (skin != null) {
                return skin;
            }
            else if (Parent != null) {
                return Parent.Skin;
            }
            else {
                // Any exception from reading GUI.skin yields null rather than propagating.
                try {
                    return GUI.skin;
                }
                catch {
                    return null;
                }
            }
        }
        set {
            skin = value;
        }
    }
    
    public GUISkin EditorSkin {
        // Null when the resolved skin is the global GUI.skin or missing, so only a local or
        // inherited custom skin is reported.
        get {
            GUISkin skin = this.Skin;
            if (skin == GUI.skin || skin == null) {
                return null;
            } else {
                return skin;
            }
        }
    }    
   
    /// When true this component is enabled.
    public bool Enabled {
        get {
            return enabled;
        }
        set {
            enabled = value;
        }
    }

    /// Height of this component (menu item) in relation to resolution.  Has to be present to
    /// scale the component appropriately.
    public virtual float Height {
        get {
            return height;
        }
        set {
            height = value;
            RecalculateComponentSize();
        }
    }
    
    /// Used as a way of recalling a component using the getByName function of the Cold GUI BE.
    /// This id has to be valid and unique.
    public String Id {
        get {
            return id;
        }
        set {
            id = value;
        }
    }
    
    /// Returns the custom, user specified style name for the component as specified in the
    /// Editor, see property CustomStyleName.
    public String CustomStyleName {
        get {
            return customStyleName;
        }
        set {
            customStyleName = value;
        }
    }

    /// Holds the order of which the component appears if in a group.  This is necessary
    /// as some component positions are relative to and defined as the previous component's 
    /// position and height.
    public int Order {
        get {
            return order;
        }
        set {
            order = value;
        }
    }
    
    /// Holds the parent of this component.  No other component can be assigned this parent, 
    /// this functionality is controlled by the IGUIComponents via the AGUIComponents 
    /// functions AddChild, RemoveChild, etc.
    public IGUIContainer Parent {
        get {
            return parent;
        }
    }
    
    /// The pivot point for the component.  This determines which point the rotation is performed
    /// around.  For example, if the pivot point is (0.5, 0.5) then the component will rotate about
    /// the centre.  Pivoting is beyond the scope of the component tree - it wont pivot on surrounding
    /// components and affect others.
    public Vector2 PivotPoint {
        get {
            return pivotPoint;
        }
        set {
            pivotPoint = value;
            this.RecalculateComponentSize();
        }
    }
    
    /// True if the height is relative to the parent (% coverage of the screen).  Mostly valid for BaseGUIGroup
    /// derived components.
    public bool RelativeHeight {
        get {
            return relativeHeight;
        }
        set {
            // Changing a relative flag here does not clear the cached size; the stored value is
            // converted later, in UpdateValueChanges.
            relativeHeight = value;
        }
    }

	/// Boolean value if true defines the width as relative to the parent components width (therefore
	// the screen width if no parent component (BaseGUIBase derived)).
    public bool RelativeWidth {
        get {
            return relativeWidth;
        }
        set {
            relativeWidth = value;
        }
    }
    
    /// A boolean variable that if true defines the component's x as relative to the top left of the parent's component.
    /// For example, a value of 0.5 would correspond to 50% of the x value.
    public bool RelativeX {
        get {
            return relativeX;
        }
        set {
            relativeX = value;
        }
    }

    /// A boolean variable that if true defines the component's y as relative to the top left of the parent's component.
    /// For example, a value of 0.5 would correspond to 50% of the y value.
    public bool RelativeY {
        get {
            return relativeY;
        }
        set {
            relativeY = value;
        }
    }

    /// Reference to the base component in the component tree.  As the component tree is forest (multiple tree's), then
    /// the root shall be of the type IGUIRoot.
    public IGUIRoot Root {
        get {
            if (Parent == null) {
                return this as IGUIRoot;
            } else {
                return Parent.Root;
            }
        }
    }
    
    /// Rotation of the component.  This rotation is determined relative to the component's parent.  This means if a parent
    /// component is defined as having 15 degree and this component is defined as being rotated by 15 degrees then the
    /// resultant rotation will be 30 degrees for the component (CumulativeRotation = this.Rotation + this.Parent.Rotation).
    public float Rotation {
        get {
            return rotation;
        }
        set {
            rotation = value;
        }
    }

    /// Scale on the x axis of the component.  If this value is set to 0, then it's converted
    /// to a 1 but otherwise is multiplied with the component's width.
    public float ScaleX {
        get {
            // A stored 0 reads as 1, so a zero scale never collapses the component.
            // UpdateValueChanges compares the raw field, not this value.
            if (scaleX == 0f) {
                return 1f;
            }
            else {
                return scaleX;
            }
        }
        set {
            scaleX = value;
            RecalculateComponentSize();
        }
    }
    
    /// Scale on the y axis of the component.  If this value is set to 0, then it's converted
    /// to a 1 but otherwise is multiplied with the component's height.
    public float ScaleY {
        get {
            if (scaleY == 0f) {
                return 1f;
            }
            else {
                return scaleY;
            }
        }
        set {
            scaleY = value;
            RecalculateComponentSize();
        }
    }

    /// Returns the computed style for the current component.  This is either the default style if there is not custom style name
    /// set or the style associated with that name in the current skin if there is a valid custom style name.
    public GUIStyle Style {
        get {
            GUIStyle style = null;
            if (!String.IsNullOrEmpty(CustomStyleName)) {
                // FindStyle is tried first. A name of the form "Element N" that is not found there
                // falls back to customStyles[N], so "Element 3" selects customStyles[3].
                style = Skin.FindStyle(CustomStyleName);
                if (style == null && CustomStyleName.StartsWith("Element ")) {
                    style = Skin.customStyles[int.Parse(CustomStyleName.Split(' ')[1].Trim())];
                }
            }
            // With no custom name, or no style found for it, the subclass default is used.
            if (style == null) {
                style = DefaultStyle;
            }
            
            return style;
        }
    }

    /// X value that determines how far from the parent the component should be placed.  If no parent comopnent,
    /// then this is an absolute value.
    public float TranslateX {
        get {
            return translateX;
        }
        set {
            translateX = value;
            RecalculateComponentSize();
        }
    }
    
    /// Y value that determines how far from the parent the component should be placed.  If no parent comopnent,
    /// then this is an absolute value.
    public float TranslateY {
        get {
            return translateY;
        }
        set {
            translateY = value;
            RecalculateComponentSize();
        }
    }
    
    /// Checks to see if this component should be visible or not.  If false, then this component will not be displayed and will
    /// not respond to events.
    public bool Visible {
        get {
            return visible;
        }
        set {
            visible = value;
        }
    }
    
    /// Width of this component (menu item) in relation to resolution.  Has to be present to
    /// scale the component appropriately.
    public virtual float Width {
        get {
            return width;
        }
        set {
            width = value;
            RecalculateComponentSize();
        }
    }
#endregion

#region Abstract Static Variables
	public abstract GUIStyle DefaultStyle {
		get;
	}
#endregion

#region Component Scaling Functions
    /// Calculates the absolute height of the component (scaled by scale y variable and relative to parent (if it is a
    /// container object).
    public float AbsoluteHeight() {
        // Example: Height 0.5, ScaleY 2 and RelativeHeight with a parent 300 high gives 0.5 * 2 *
        // 300 = 300. Without RelativeHeight the result is Height * ScaleY in pixels.
        float height = this.Height * this.ScaleY;
        if (this.Parent != null) {
            if (this.RelativeHeight) {
                Rect size = this.Parent.GetComponentSize();
                height *= size.height;
            }
            return height;
        } else {
            if (this.RelativeHeight) {
                height *= Screen.height;
            }
            return height;
        }
    }

	public Vector2 AbsolutePivotPoint() {
		// Cached separately from componentSize; RecalculateComponentSize clears both flags
		// together. The pivot is a fraction of the component's own scaled size, so pivot (0.5,
		// 0.5) on a 200 x 100 component gives (100, 50).
		if (!absolutePivotPointCalculated) {
			absolutePivotPointCalculated = true;
			absolutePivotPoint = new Vector2(PivotPoint.x * AbsoluteWidth(), PivotPoint.y * AbsoluteHeight());
		}
		
		return absolutePivotPoint;
	}

    /// Calculates the absolute width of the component (scaled by scale x variable and relative to parent (if it is a
    /// container object).
    public float AbsoluteWidth() {
        // Same rule as AbsoluteHeight on the x axis. Relative widths use the parent's width, or
        // Screen.width when there is no parent.
        float width = this.Width * this.ScaleX;
        if (this.Parent != null) {
            if (this.RelativeWidth) {
                Rect size = this.Parent.GetComponentSize();
                width *= size.width;
            }
            return width;
        } else {
            if (this.RelativeWidth) {
                width *= Screen.width;
            }
            return width;
        }
    }

    /// Calculates the absolute x position of the component (scaled by the scale x and relative to parent (if it is 
    /// a container object)).
    public float AbsoluteX() {
        // The translation is scaled by ScaleX too, and the pivot offset is then subtracted so the
        // pivot lands on the translated point. Example: TranslateX 0.25, relative, parent 400 wide
        // gives 100. With pivot x 0.5 on a 200-wide component the result is 100 - 100 = 0.
        float x = this.TranslateX * this.ScaleX;
        if (this.Parent != null) {
            if (this.RelativeX) {
                Rect size = this.Parent.GetComponentSize();
                x *= size.width;
            }
        }
        else {
            if (this.RelativeX) {
                x *= Screen.width;
            }
        }

        return x - this.AbsolutePivotPoint().x;
    }
    
    /// Calculates the absolute y position of the component (scaled by the scale y and relative to parent (if it is 
    /// a container object)).
    public float AbsoluteY() {
        float y = this.TranslateY * this.ScaleY;
        if (this.Parent != null) {
            if (this.RelativeY) {
                Rect size = this.Parent.GetComponentSize();
                y *= size.height;
            }
        } else {
            if (this.RelativeY) {
                y *= Screen.height;
            }
        }

        return y - this.AbsolutePivotPoint().y;
    }
#endregion

#region Component Size Helper Functions
    /// Returns the read-only size of the component as a Rect variable.  The size is calculated (with the rotation always
    /// set to 0) from the x, y, width and height as defined in their functions the first time it is requested after the
    /// component has changed, and stored in componentSize.
    public Rect GetComponentSize() {
        // Only RecalculateComponentSize clears this cache, so a change in the parent's size or the
        // screen size reaches a relative component only after that call. The rect is in the
        // parent's space, before any draw offset or rotation is applied.
        if (!componentSizeCalculated) {
            componentSizeCalculated = true;
            componentSize = new Rect(this.AbsoluteX(), this.AbsoluteY(), this.AbsoluteWidth(), this.AbsoluteHeight());
        }
        return componentSize;
    }

    /// Function to be used by subsidary components to signal that the component has changed and thus the component size should be
    /// reset.  Invokes a calculation to generate the updated size (lazily when the GetComponentSize function is called meaning the
    /// overhead is spread out in calculating the componentSize variable rather than all at once).
    public virtual void RecalculateComponentSize() {
        // Both caches must be cleared together, because AbsoluteX and AbsoluteY subtract the
        // cached pivot.
        componentSizeCalculated = false;
		absolutePivotPointCalculated = false;
    }
#endregion

#region Output to the Screen - Abstract OutputToScreen Function and Visibility Handling
    /// Abstract function that needs to be implemented by subsidiary components to enable the drawing of the component to the screen.
    public abstract void Draw(Vector2 cumulativeOffset);

    /// Returns whether this component should be displayed beyond the visibility of itself.  By this we mean whether there is a
    /// parent with the visible variable set to true.  This function returns true if this and the parent component have
    /// their visible variables set to true and this behaviour is enabled.
    public bool AbsoluteVisible() {
        if (this.Parent != null) {
            // base.enabled is the MonoBehaviour flag. The serialized enabled field exposed by
            // Enabled hides it by name. Only the direct parent's Visible is checked, not that of
            // further ancestors.
            return this.Parent.Visible && this.Visible && base.enabled;
        } else {
            return this.Visible && base.enabled;
        }
    }

    /// <summary>
    /// Uses only the serialized Enabled flags of this component and its direct parent.
    /// </summary>
    public bool AbsoluteEnabled() {
        if (this.Parent != null) {
            return this.Parent.Enabled && this.Enabled;
        } else {
            return this.Enabled;
        }
    }
#endregion

#region Rotation Helper Functions
    /// Calculates the cumulative rotation by combining the rotation of this and the parent component.
    public float CumulativeRotation() {
        if (this.Parent != null) {
            // Adds only the parent's own Rotation, not its cumulative value. A parent at 15 and a
            // child at 15 give 30, but a grandparent's rotation is not included.
            return this.Rotation + this.Parent.Rotation;
        } else {
            return this.Rotation;
        }
    }
#endregion

#region Default OnEnable and OnDisable Functions
	public virtual void ControlledDisable() {
		// Clearing parent lets the next ControlledEnable register with whichever container is then
		// the transform's parent.
		if (parent != null) {
            parent.RemoveChild(this);
            parent = null;
        }
    }
    
	/// <summary>
	/// Unity calls these messages, and they route to the virtual methods so subclasses can extend
	/// registration.
	/// </summary>
	private void OnDisable() {
        ControlledDisable();
    }
	
	private void OnEnable() {
        ControlledEnable();
    }
	
	
#endregion

#region Editor Variable Change Update Function
	public virtual void UpdateValueChanges() {
        // The first run only records the current flag, so a value already stored in the matching
        // unit is not converted on enable.
        if (!firstRelativeXSet) {
            firstRelativeXSet = true;
            oldRelativeX = relativeX;
        }

        // A flag change converts the stored value in place so the on-screen result stays the same.
        // TranslateX 200 with a parent 400 wide becomes 0.5 when RelativeX turns on, and 0.5
        // becomes 200 when it turns off. The setter also clears the cached size.
        if (oldRelativeX != relativeX) {
            oldRelativeX = relativeX;
            Rect size = parent != null ? parent.GetComponentSize() : new Rect(0, 0, Screen.width, Screen.height);
            if (oldRelativeX) {
                this.TranslateX /= size.width;
            }
            else {
                this.TranslateX *= size.width;
            }
        }
        
        if (!firstRelativeYSet) {
            firstRelativeYSet = true;
            oldRelativeY = relativeY;
        }
        
        if (oldRelativeY != relativeY) {
            oldRelativeY = relativeY;
            Rect size = parent != null ? parent.GetComponentSize() : new Rect(0, 0, Screen.width, Screen.height);
            if (oldRelativeY) {
                this.TranslateY /= size.height;
            }
            else {
                this.TranslateY *= size.height;
            }
        }
        
        if (!firstRelativeWidthSet) {
            firstRelativeWidthSet = true;
            oldRelativeWidth = relativeWidth;
        }

        if (oldRelativeWidth != relativeWidth) {
            oldRelativeWidth = relativeWidth;
            Rect size = parent != null ? parent.GetComponentSize() : new Rect(0, 0, Screen.width, Screen.height);
            if (oldRelativeWidth) {
                this.Width /= size.width;
            } else {
                this.Width *= size.width;
            }
        }
        
        if (!firstRelativeHeightSet) {
            firstRelativeHeightSet = true;
            oldRelativeHeight = relativeHeight;
        }
        
        if (oldRelativeHeight != relativeHeight) {
            oldRelativeHeight = relativeHeight;
            Rect size = parent != null ? parent.GetComponentSize() : new Rect(0, 0, Screen.width, Screen.height);
            if (oldRelativeHeight) {
                this.Height /= size.height;
            } else {
                this.Height *= size.height;
            }
        }


        // Edits to the serialized fields, such as those made in the Inspector, bypass the setters.
        // Comparing against the snapshot catches them and clears the cached size.
        if (!(oldTranslateX == translateX && oldTranslateY == translateY && oldWidth == width && oldHeight == height && oldScaleX == scaleX && oldScaleY == scaleY && oldPivotPoint == pivotPoint)) {
            oldTranslateX = translateX;
            oldTranslateY = translateY;
            oldWidth = width;
            oldHeight = height;
            oldScaleX = scaleX;
            oldScaleY = scaleY;
            oldPivotPoint = pivotPoint;

            this.RecalculateComponentSize();
        }
	}
#endregion
}
}
