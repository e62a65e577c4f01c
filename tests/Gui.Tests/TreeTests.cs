/*
 * Checks how components join the nearest container when enabled and leave it when disabled or
 * destroyed. It also covers how a component's rect follows its relative flags, scale and pivot,
 * and how values are converted when the flags flip. Finally, it covers creating a child from a
 * type name.
 */
using ALVITIA.Apex.ColdGUI;
using UnityEngine;
using Xunit;
using static Gui.Tests.Scene;

namespace Gui.Tests
{
	public class TreeTests
	{
		[Fact]
		public void ComponentsJoinAndLeaveTheirContainer()
		{
			GUIRoot root = Root();
			GUIGroup group = Add<GUIGroup>(root);
			GUILabel label = Add<GUILabel>(group);
			Assert.Equal(new IGUIComponent[] { group }, root.Children);
			Assert.Equal(new IGUIComponent[] { label }, group.Children);
			Assert.Same(group, label.Parent);
			Assert.Same(root, label.Root);

			// Disabling takes the label out of its container and clears its Parent; enabling it
			// again registers it once more.
			label.enabled = false;
			Assert.Empty(group.Children);
			Assert.Null(label.Parent);
			label.enabled = true;
			label.ControlledEnable(); // a second registration adds nothing
			Assert.Equal(new IGUIComponent[] { label }, group.Children);

			// Destroying the group removes it from the root, empties its own children and clears
			// its Parent.
			Object.Destroy(group.gameObject);
			Assert.Empty(root.Children);
			Assert.Empty(group.Children);
			Assert.Null(group.Parent);

			// A transform that holds no container leaves the component without a parent.
			GUILabel loose = Add<GUILabel>(new GameObject("scene").transform);
			Assert.Null(loose.Parent);
		}

		[Fact]
		public void SizeAndPositionFollowScaleRelativeFlagsAndPivot()
		{
			GUIRoot root = Root();
			GUIGroup group = Add<GUIGroup>(root, 0, 0, 400, 300);
			GUILabel label = Add<GUILabel>(group, 0.25f, 10, 50, 0.5f);
			label.RelativeX = true;
			label.RelativeHeight = true;
			// Scaling the 50 wide label by 2 gives a width of 100.
			label.ScaleX = 2;
			label.PivotPoint = new Vector2(0.5f, 0);
			// x: 0.25 * 2 * 400 less half of the 100 wide label; height: half of the group's 300.
			Assert.Equal(new Rect(150, 10, 100, 150), label.GetComponentSize());

			label.TranslateY = 20;
			// TranslateY is not relative, so it is used as it stands.
			Assert.Equal(20f, label.GetComponentSize().y);

			label.ScaleX = 0;
			// With ScaleX at 0, the width stays at its unscaled 50.
			Assert.Equal(50f, label.AbsoluteWidth());

			root.RelativeWidth = true;
			root.Width = 0.5f;
			// Root Width is a fraction of the 800 wide screen, so 0.5 gives 400.
			Assert.Equal(400f, root.GetComponentSize().width);
		}

		[Fact]
		public void FlippingRelativeFlagsKeepsTheRect()
		{
			GUIRoot root = Root();
			GUIGroup group = Add<GUIGroup>(root, 0, 0, 400, 300);
			GUILabel label = Add<GUILabel>(group, 200, 150, 100, 30);
			label.RelativeX = label.RelativeY = label.RelativeWidth = label.RelativeHeight = true;
			// UpdateValueChanges converts the values to match the new flags, against the 400 x 300
			// group: 200 / 400, 150 / 300, 100 / 400 and 30 / 300.
			label.UpdateValueChanges();
			Assert.Equal(new[] { 0.5f, 0.5f, 0.25f, 0.1f }, new[] { label.TranslateX, label.TranslateY, label.Width, label.Height });
			// The rect stays the same, because only the stored values changed form.
			Assert.Equal(new Rect(200, 150, 100, 30), label.GetComponentSize());

			label.RelativeX = label.RelativeY = label.RelativeWidth = label.RelativeHeight = false;
			label.UpdateValueChanges();
			Assert.Equal(new[] { 200f, 150f, 100f, 30f }, new[] { label.TranslateX, label.TranslateY, label.Width, label.Height });

			// A root has no parent and converts against the 800 x 600 screen.
			root.Width = 400;
			root.RelativeWidth = true;
			root.UpdateValueChanges();
			// 400 / 800 = 0.5.
			Assert.Equal(0.5f, root.Width);
		}

		[Fact]
		public void AddNewChildComponentMakesARegisteredChild()
		{
			GUIRoot root = Root();
			// The type name string is enough to create the component, which is then registered as
			// the root's child.
			IGUIComponent label = root.AddNewChildComponent("GUILabel");
			Assert.IsType<GUILabel>(label);
			Assert.Equal(new[] { label }, root.Children);
			Assert.Same(root, label.Parent);
		}
	}
}
