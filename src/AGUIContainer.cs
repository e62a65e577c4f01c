using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ALVITIA.Apex.ColdGUI
{
	/// <summary>
	/// Base for every component that holds children. Children register themselves through
	/// AGUIComponent.ControlledEnable and are drawn through the container's layout.
	/// </summary>
	public abstract class AGUIContainer : AGUIComponent, IGUIContainer
	{
		#region Private members
		[SerializeField] private GUILayoutType layoutType;
		private IGUILayout layout;
		private List<IGUIComponent> children = new List<IGUIComponent>();
		#endregion

		#region Public members
		/// <summary>
		/// An object waiting to be destroyed outside the drawing of the children.
		/// </summary>
		public GameObject toDestroy;
		#endregion

		#region Public properties
		public List<IGUIComponent> Children
		{
			get { return this.children; }
		}

		/// <summary>
		/// Made from LayoutType when first needed.
		/// </summary>
		public IGUILayout Layout
		{
			get
			{
				if (this.layout == null)
					this.layout = NewLayout(this.layoutType);
				return this.layout;
			}
			set
			{
				this.layout = value;
				this.layoutType = value.Type;
			}
		}

		public GUILayoutType LayoutType
		{
			get { return this.layoutType; }
			set
			{
				this.layoutType = value;
				this.layout = NewLayout(value);
			}
		}
		#endregion

		#region Public methods
		public void AddChild(IGUIComponent child)
		{
			if (!this.children.Contains(child))
				this.children.Add(child);
		}

		public void RemoveChild(IGUIComponent child)
		{
			this.children.Remove(child);
		}

		/// <summary>
		/// Makes a GameObject under this container with the named component, which registers
		/// itself as a child when it is enabled.
		/// </summary>
		public IGUIComponent AddNewChildComponent(string componentType)
		{
			GameObject go = new GameObject(componentType);
			go.transform.parent = this.transform;
			return go.AddComponent(componentType) as IGUIComponent;
		}

		public Vector2 ScrollOffset()
		{
			return Vector2.zero;
		}

		/// <summary>
		/// Draws the children in ascending Order. A root has no parent and is drawn inside the
		/// group that OnGUI opens at its position, so only a nested container adds its own position.
		/// </summary>
		public override void Draw(Vector2 cumulativeOffset)
		{
			if (this.Parent != null)
			{
				Rect rect = this.GetComponentSize();
				cumulativeOffset += new Vector2(rect.x, rect.y);
			}
			// A stable sort, so children of equal Order keep the order they registered in.
			IGUIComponent[] ordered = this.children.OrderBy(child => child).ToArray();
			this.children.Clear();
			this.children.AddRange(ordered);
			this.Layout.DrawChildren(this, this.children, cumulativeOffset);
		}
		#endregion

		private static IGUILayout NewLayout(GUILayoutType type)
		{
			switch (type)
			{
				case GUILayoutType.GUILayoutVertical:
					return new GUILayoutVertical();
				case GUILayoutType.GUILayoutTile:
					return new GUILayoutTile();
				case GUILayoutType.GUILayoutBasic:
					return new GUILayoutBasic();
				default:
					return new GUILayoutHorizontal();
			}
		}
	}
}
