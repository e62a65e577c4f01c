using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	[AddComponentMenu("")]
	public class GUITextField : AGUIComponent
	{
		#region Private members
		[SerializeField] private string text = "";
		/// <summary>
		/// Zero or less means no limit; it is passed to IMGUI as -1.
		/// </summary>
		[SerializeField] private int maxChars = -1;
		[SerializeField] public bool displayAsPassword;
		#endregion

		#region Public properties
		/// <summary>
		/// The string to display
		/// </summary>
		/// <value>The text.</value>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}
		
		public int MaxChars
		{
			get { return this.maxChars; }
			set { this.maxChars = value; }
		}	
		
		public bool DisplayAsPassword
		{
			get { return displayAsPassword; }
			private set { displayAsPassword = value; }
		}	
		#endregion

		public float screenX;
		public float screenY;

		/// <summary>
		/// Draw using GUI.
		/// </summary>
		/// <param name="cumulativeOffset">The offset for positioning.</param>
		public override void Draw(Vector2 cumulativeOffset)
		{
			if (!DisplayAsPassword)
			{
				Rect rect = this.GetComponentSize();
				rect.x += cumulativeOffset.x;
				rect.y += cumulativeOffset.y;
				// Only the plain text path records the last drawn position; with DisplayAsPassword
				// these keep older values.
				screenX = rect.x;
				screenY = rect.y;
				
				string oldText = this.Text;
				string newText = GUI.TextField(rect, this.Text, this.MaxChars > 0 ? this.MaxChars : -1, this.Style);
				if (!newText.Equals(oldText))
				{
					this.Text = newText;
					if (InputDelegate != null)
						InputDelegate(this, this.Text);
				}
			}
			else
			{
				Rect rect = this.GetComponentSize();
				rect.x += cumulativeOffset.x;
				rect.y += cumulativeOffset.y;
				
				string oldText = Text;
				// The displayed text is masked with '*' while Text holds what was typed.
				// InputDelegate fires only on change.
				string enteredPassword = GUI.PasswordField(rect, Text, '*', MaxChars > 0 ? MaxChars : -1, this.Style);
				if (!enteredPassword.Equals(oldText))
				{
					this.Text = enteredPassword;
					if (InputDelegate != null)
						InputDelegate(this, this.Text);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the input delegate.
		/// </summary>
		/// <value>The input delegate.</value>
		public event Delegates.StringDelegate InputDelegate;

		/// <summary>
		/// Gets a GUIStyle from the skin based on the unique name (on the skin).
		/// </summary>
		/// <value>The default GUIStyle</value>
		public override GUIStyle DefaultStyle
		{
			get
			{
				return this.Skin.textField;
			}
		}
	}
}
