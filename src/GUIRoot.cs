#region Using statements

using System.Collections.Generic;
using UnityEngine;

#endregion

namespace ALVITIA.Apex.ColdGUI
{
	[AddComponentMenu("")]
	public class GUIRoot : AGUIContainer, IGUIRoot
	{
		#region Private members
		[SerializeField] bool usingFullScreen;
		[SerializeField] bool drawBorders;
		[SerializeField] ColdGUIScaleMode guiScaleMode;
		[SerializeField] Color borderColor = Color.black;
		private Dictionary<int, int> attributeIds = new Dictionary<int, int>();
		private float xOffset;
		private float yOffset;
		private float borderWidth = 0.0f, borderHeight = 0.0f;
		private Texture2D borderTexture;
		protected Vector2 editorScrollPosition = Vector2.zero;
		private string focusId = "";
		#endregion
		
		#region Public members
		public float alpha = 1.0f;
		public IGUIComponent mouseOverEventSender;

		#endregion

		#region Public properties
		/// <summary>
		/// Width of the GUI. If UsingFullScreen is true, this will return the 
		/// actual screen width.
		/// </summary>
		/// <value>The width.</value>
		public override float Width
		{
			get
			{
				if (this.UsingFullScreen)
					return Screen.width;
				else
					return base.Width;
			}
			set { base.Width = value; }
		}
		
		/// <summary>
		/// Height of the GUI. If UsingFullScreen is true, this will return the 
		/// actual screen height.
		/// </summary>
		/// <value>The height.</value>
		public override float Height
		{
			get
			{
				if (this.UsingFullScreen)
					return Screen.height;
				else
					return base.Height;
			}
			set { base.Height = value; }
		}

		/// <summary>
		/// Gets the attribute ids used by the tap gesture controls.
		/// </summary>
		/// <value>The attribute identifiers.</value>
		public Dictionary<int, int> AttributeIds
		{
			get { return this.attributeIds; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ALVITIA.Apex.ColdGUI.GUIRoot"/> uses full screen for its dimensions.
		/// </summary>
		/// <value><c>true</c> if using full screen; otherwise, <c>false</c>.</value>
		public bool UsingFullScreen
		{
			get { return this.usingFullScreen; }
			set { usingFullScreen = value; }
		}

		public bool DrawBorders
		{
			get { return this.drawBorders; }
			set { this.drawBorders = value; }
		}

		public ColdGUIScaleMode GUIScaleMode
		{
			get { return this.guiScaleMode; }
			set { this.guiScaleMode = value; }
		}
		
		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}
		
		/// <summary>
		/// Gets a GUIStyle from the skin based on the unique name (on the skin).
		/// </summary>
		/// <value>The default GUIStyle</value>
		public override GUIStyle DefaultStyle
		{
			get
			{
				if (this.Skin == null)
					return null;
				else
					return this.Skin.label;
			}
		}
				
		public event Delegates.Vector2Delegate MouseOverDelegate;		
		#endregion
				
		#region Public methods
		/// <summary>
		/// Each frame starts from a clean state: mouseOverEventSender, offsets and border sizes are
		/// reset before scaling, because ScaleGUI sets only the fields its mode needs.
		/// </summary>
		private void OnGUI()
		{
			if (!this.AbsoluteVisible())
				return;

			// GUI.color is global IMGUI state and is not restored here, so the alpha also applies
			// to anything drawn after this root in the same frame.
			Color color = UnityEngine.GUI.color;
			color.a = alpha;
			UnityEngine.GUI.color = color;
			
			mouseOverEventSender = null;
			xOffset = 0.0f;
			yOffset = 0.0f;
			borderWidth = 0.0f;
			borderHeight = 0.0f;
			
			// Store the matrix state.
			Matrix4x4 currentMatrix = UnityEngine.GUI.matrix;

			// Allow for scaling of the GUI - used for having consistent
			// GUI on both retina and non-retina iOS devices.
			ScaleGUI();

			float width = this.Width;
			float height = this.Height;
			
			// With NoScale a negative offset means the GUI is larger than the screen; clamping
			// keeps its top-left corner on screen, and the group is sized to the whole screen.
			if (this.GUIScaleMode == ColdGUIScaleMode.NoScale)
			{
				// If the GUI is smaller than the window, make sure offsets don't go negative.
				xOffset = Mathf.Max(xOffset, 0.0f);
				yOffset = Mathf.Max(yOffset, 0.0f);
				
				// The GUIRoot will fill the whole screen with an empty GUI.
				width = Screen.width;
				height = Screen.height;
			}
			
			Rect groupRect = new Rect((this.TranslateX + xOffset), (this.TranslateY + yOffset), width, height);
			UnityEngine.GUI.BeginGroup(groupRect);
			this.Draw(Vector2.zero);
			UnityEngine.GUI.EndGroup();
					
			// Position is in screen space minus the centring offset, with no reversal of the scale
			// matrix.
			if (mouseOverEventSender != null)
			{
				Vector2 position = Event.current.mousePosition;
				position.x -= xOffset;
				position.y -= yOffset;
				if (this.MouseOverDelegate != null)
					this.MouseOverDelegate(this, position);
			}
		
			// Draw any required borders.
			this.DrawColorBorders(groupRect);
						
			// Restore the matrix state.
			UnityEngine.GUI.matrix = currentMatrix;
			
			// Focus is applied after drawing, once, so the control named in SetFocus exists this
			// frame; the id is cleared so focus is not forced again on later frames.
			if (!string.IsNullOrEmpty(focusId))
			{
				// Set focus on the given controlId.
				UnityEngine.GUI.FocusControl(focusId);
				focusId = "";
			}
		}

		/// <summary>
		/// Called while the scale matrix is still active, so ScaleToFit borders are placed in the
		/// same scaled space as the group.
		/// </summary>
		private void DrawColorBorders(Rect scaledDrawingRect)
		{
			if (!this.DrawBorders)
				return;
			
			// Draw borders (if necessary).
			if (borderTexture == null)
				borderTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			// The one-pixel texture is recoloured every frame so BorderColor changes show at once.
			borderTexture.SetPixel(0, 0, this.BorderColor);
			borderTexture.Apply();

			// ScaleToFit letterboxes on one axis only: bars on the left and right when width is
			// spare, otherwise top and bottom bars.
			if (this.GUIScaleMode == ColdGUIScaleMode.ScaleToFit)
			{			
				bool bordersAdded = false;
				Rect leftRect = scaledDrawingRect;
				Rect rightRect = scaledDrawingRect;
				
				// Which border(s) do we need to add?
				if (this.borderWidth != 0.0f)
				{
					leftRect.x -= Mathf.Abs(this.borderWidth);
					leftRect.width = Mathf.Abs(this.borderWidth);
					
					rightRect.x += rightRect.width;
					rightRect.width = Mathf.Abs(this.borderWidth);
					bordersAdded = true;
				}
				else if (this.borderHeight != 0.0f)
				{
					leftRect.y -= Mathf.Abs(this.borderHeight);
					leftRect.height = Mathf.Abs(this.borderHeight);
					
					rightRect.y += rightRect.height;
					rightRect.height = Mathf.Abs(this.borderHeight);
					
					bordersAdded = true;
				}
				
				if (bordersAdded)
				{
					UnityEngine.GUI.DrawTexture(leftRect, this.borderTexture);
					UnityEngine.GUI.DrawTexture(rightRect, this.borderTexture);
				}
			}
			else if (this.GUIScaleMode == ColdGUIScaleMode.NoScale)
			{
				bool bordersAdded = false;
				
				// Add 4 borders radiating outwards from the window.
				Rect leftRect = new Rect();
				Rect bottomRect = new Rect();
				Rect topRect = new Rect();
				Rect rightRect = new Rect();
				
				// Only positive border sizes draw, meaning the screen is larger than the GUI; each
				// bar takes half the spare space.
				if (this.borderWidth > 0.0f)
				{
					// For x borders, the height will cover the entire window.
					leftRect.width = (Mathf.Abs(this.borderWidth) * 0.5f);
					leftRect.height = Screen.height;
					rightRect.width = leftRect.width;
					rightRect.x = Screen.width - rightRect.width;
					rightRect.height = leftRect.height;
					
					bordersAdded = true;
				}
				
				if (this.borderHeight > 0.0f)
				{
					topRect.width = Screen.width;
					topRect.height = (Mathf.Abs(this.borderHeight) * 0.5f);
					bottomRect.width = topRect.width;
					bottomRect.height = topRect.height;
					bottomRect.y = Screen.height - bottomRect.height;
					
					bordersAdded = true;
				}
				
				if (bordersAdded)
				{
					UnityEngine.GUI.DrawTexture(leftRect, this.borderTexture);
					UnityEngine.GUI.DrawTexture(topRect, this.borderTexture);
					UnityEngine.GUI.DrawTexture(rightRect, this.borderTexture);
					UnityEngine.GUI.DrawTexture(bottomRect, this.borderTexture);
				}
			}
		}
		
		/// <summary>
		/// Sets up the GUI matrix and the centring offsets for the chosen mode. For a 1000x500 GUI
		/// on a 2000x1500 screen, scaleX is 2 and scaleY is 3.
		/// </summary>
		private void ScaleGUI()
		{
			float scale;
			float scaleX = Screen.width / this.Width;
			float scaleY = Screen.height / this.Height;
			
			switch(this.GUIScaleMode)
			{
				case ColdGUIScaleMode.NoScale:
					{
						// No scaling: the GUI is centred, so an 800 wide GUI on a 1000 wide screen
						// gets xOffset 100 and borderWidth 200.
						this.borderWidth = (Screen.width - this.Width);
						this.borderHeight = (Screen.height - this.Height);
						this.xOffset = (Screen.width - this.Width) * 0.5f;
						this.yOffset = (Screen.height - this.Height) * 0.5f;					
						break;
					}
				case ColdGUIScaleMode.StretchToFill:
					UnityEngine.GUIUtility.ScaleAroundPivot(new Vector2(scaleX, scaleY), Vector2.zero);
					break;
				case ColdGUIScaleMode.ScaleAndCrop:
					{
						// The larger factor makes the GUI cover the screen, so one axis is
						// cropped; the scale is around the screen centre to keep the GUI centred.
						float maxMod = Mathf.Max(scaleX, scaleY);
						
						xOffset = (Screen.width - this.Width) * 0.5f;
						yOffset = (Screen.height - this.Height) * 0.5f;						
						UnityEngine.GUIUtility.ScaleAroundPivot(Vector2.one * maxMod, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f));
						break;	
					}
				case ColdGUIScaleMode.ScaleToFit:
					// The smaller factor keeps the whole GUI visible. Example: scaleX 2 and scaleY
					// 3 give scale 2 and leave spare height, which sets borderHeight.
					scale = Mathf.Min(scaleX, scaleY);
					if (scaleX > scale)
					{
						this.borderWidth = (Screen.width - this.Width) * scale;
					}
					else if (scaleY > scale)
					{
						this.borderHeight = (Screen.height - this.Height) * scale;
					}
					xOffset = (Screen.width - this.Width) * 0.5f;
					yOffset = (Screen.height - this.Height) * 0.5f;						
					UnityEngine.GUIUtility.ScaleAroundPivot(Vector2.one * scale, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f));
					break;	
			}
		}
		
		
		#region Editor only
		
		/// <summary>
		/// Editor preview: draws the children in a scroll view sized to the layout's content,
		/// without any screen scaling.
		/// </summary>
		public void EditorDraw()
		{
			if (!this.AbsoluteVisible())
				return;
			
			// A pending object is destroyed here, outside the child iteration that follows.
			if (toDestroy != null)
			{
				DestroyImmediate(toDestroy);
				toDestroy = null;
			}
			
			Rect viewArea = this.Layout.GetContentSize(this, this.Children);
			editorScrollPosition = UnityEngine.GUI.BeginScrollView(this.GetComponentSize(), editorScrollPosition, viewArea);
			this.Layout.DrawChildren(this, this.Children, Vector2.zero);
			UnityEngine.GUI.EndScrollView();
		}
		
		/// <summary>
		/// Gets the scroll offset.
		/// </summary>
		/// <returns>
		/// The offset, based upon the current scrollbar positions.
		/// </returns>
		public Vector2 ScrollOffset()
		{
			return editorScrollPosition;
		}

		#endregion

		public void SetFocus(string id)
		{
			focusId = id;
		}
		#endregion
	}
}
