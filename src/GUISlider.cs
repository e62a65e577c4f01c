using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	[AddComponentMenu("")]
	public class GUISlider : AGUIComponent
	{
		#region Private members
		[HideInInspector]
		[SerializeField] string customThumbStyleName = "";

		[SerializeField] float maxValue;
		[SerializeField] float minValue;
		[SerializeField] float value;

		#endregion
		
		#region Public properties

		/// <summary>
		/// The name of a custom style to use for the thumb.
		/// </summary>
		/// <value>The custom name of the thumb style.</value>
		public string CustomThumbStyleName
		{
			get { return this.customThumbStyleName; }
			set { this.customThumbStyleName = value; }
		}
		#endregion
		
		#region Public methods
				
		/// <summary>
		/// Draw using GUI.
		/// </summary>
		/// <param name="cumulativeOffset">The offset for positioning.</param>
		public override void Draw(Vector2 cumulativeOffset)
		{
			
			Rect rect = this.GetComponentSize();
			rect.x += cumulativeOffset.x;
			rect.y += cumulativeOffset.y;
			// The slider runs every frame; the delegate fires only when the returned value
			// differs, not on each repaint.
			float newValue = GUI.HorizontalSlider(rect, this.Value, this.MinValue, this.MaxValue, this.Style, this.ThumbStyle);
			if (newValue != value)
			{
				this.Value = newValue;
				if (SliderDelegate != null)
					SliderDelegate(this, this.Value);
			}
		}

		/// <summary>
		/// The delegate.
		/// </summary>
		public event Delegates.FloatDelegate SliderDelegate;
		
		/// <summary>
		/// Gets a GUIStyle from the skin based on the unique name (on the skin).
		/// </summary>
		/// <value>The default GUIStyle</value>
		public override GUIStyle DefaultStyle
		{
			get
			{
				return this.Skin.horizontalSlider;
			}
		}
		
		#endregion
		
		#region Public properties
		public GUIStyle ThumbStyle
		{
			get
			{
				GUIStyle tStyle = null;
				
				if (!string.IsNullOrEmpty(this.CustomThumbStyleName))
				{
					tStyle = this.Skin.FindStyle(this.CustomThumbStyleName);
				}
				
				// Also accepts names like "Element 3", used as an index into customStyles. A
				// non-numeric or out-of-range index throws, and a null name throws here since
				// StartsWith runs without the null check.
				if (tStyle == null && this.CustomThumbStyleName.StartsWith("Element "))
				{
					tStyle = this.Skin.customStyles[int.Parse(this.CustomThumbStyleName.Split(' ')[1].Trim())];
				}
				
				if (tStyle == null)
					// Not found, so just return the skins default.
					tStyle = this.Skin.horizontalSliderThumb;
				return tStyle;
			}
		}

		public float MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}
		
		public float MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}
		
		public float Value
		{
			get { return this.value; }
			set { this.value = value; }
		}
		#endregion
	}
}
