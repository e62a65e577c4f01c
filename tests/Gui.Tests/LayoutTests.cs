/*
 * Checks how layouts place a container's children: aligned horizontal and vertical layouts with a
 * gap, a tile layout that wraps by rows or columns, and rotation about a pivot that adds up
 * through parents. Each test changes the layout or its settings on a live tree and reads the rects
 * from the next frame's drawn items.
 */
using System.Linq;
using System.Reflection;
using ALVITIA.Apex.ColdGUI;
using UnityEngine;
using Xunit;
using static Gui.Tests.Scene;

namespace Gui.Tests
{
	public class LayoutTests
	{
		[Fact]
		public void AlignedLayoutsPlaceChildrenInOrderWithTheirGap()
		{
			GUIRoot root = Root();
			root.LayoutType = GUILayoutType.GUILayoutHorizontal;
			((AGUILayoutAligned)root.Layout).Gap = 5;
			GUILabel second = Add<GUILabel>(root, 0, 0, 50, 20);
			// Drawing follows Order rather than the order of adding, so the 30 x 40 label added
			// later is drawn first.
			second.Order = 1;
			Add<GUILabel>(root, 0, 0, 30, 40);
			// Horizontal: the first label is 30 wide, plus the gap of 5, which puts the second at
			// x = 35.
			Assert.Equal(new[] { new Rect(0, 0, 30, 40), new Rect(35, 0, 50, 20) }, Drawn(root, "Label").Select(item => item.Rect));
			// Width 30 + 5 + 50 = 85; height is that of the tallest child, 40.
			Assert.Equal(new Rect(0, 0, 85, 40), root.Layout.GetContentSize(root, root.Children));

			root.LayoutType = GUILayoutType.GUILayoutVertical;
			((AGUILayoutAligned)root.Layout).Gap = 4;
			// Vertical: 40 high plus the gap of 4 puts the second label at y = 44.
			Assert.Equal(new[] { new Rect(0, 0, 30, 40), new Rect(0, 44, 50, 20) }, Drawn(root, "Label").Select(item => item.Rect));

			root.LayoutType = GUILayoutType.GUILayoutBasic;
			// The basic layout leaves each label at its own translate, which is 0,0 for both.
			Assert.All(Drawn(root, "Label"), item => Assert.Equal(new Vector2(0, 0), new Vector2(item.Rect.x, item.Rect.y)));
		}

		[Fact]
		public void TilesWrapAtTheContainersWidthOrHeight()
		{
			GUIRoot root = Root();
			GUIGroup group = Add<GUIGroup>(root, 10, 10, 100, 30);
			group.Layout = new GUILayoutTile { HorizontalGap = 10, VerticalGap = 5 };
			Assert.Equal(GUILayoutType.GUILayoutTile, group.LayoutType);
			Add<GUILabel>(group, 0, 0, 40, 10);
			Add<GUILabel>(group, 0, 0, 40, 10);
			Add<GUILabel>(group, 0, 0, 40, 20);
			// In the 100 wide group, 40 + 10 + 40 = 90 fits, but a third label would not, so it
			// wraps to y = 10 + 10 + 5 = 25.
			Assert.Equal(new[] { new Vector2(10, 10), new Vector2(60, 10), new Vector2(10, 25) }, Drawn(root, "Label").Select(item => new Vector2(item.Rect.x, item.Rect.y)));

			// Orientation has no public setter here, so reflection switches it to columns.
			typeof(GUILayoutTile).GetField("orientation", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(group.Layout, GUILayoutOrientation.LayoutOrientation.Columns);
			// In the 30 high group, 10 + 5 + 20 = 35 does not fit, so the third label starts a new
			// column at x = 10 + 40 + 10 = 60.
			Assert.Equal(new[] { new Vector2(10, 10), new Vector2(10, 25), new Vector2(60, 10) }, Drawn(root, "Label").Select(item => new Vector2(item.Rect.x, item.Rect.y)));
			// Two 40 wide columns with a gap of 10 give a width of 90; the first column's 10 + 5 +
			// 10 gives a height of 25.
			Assert.Equal(new Rect(0, 0, 90, 25), group.Layout.GetContentSize(group, group.Children));
		}

		[Fact]
		public void RotatedChildrenTurnAboutTheirPivot()
		{
			GUIRoot root = Root();
			GUIGroup group = Add<GUIGroup>(root, 0, 0, 400, 300);
			GUILabel label = Add<GUILabel>(group, 100, 100, 50, 20);
			label.PivotPoint = new Vector2(0.5f, 0.5f);
			label.Rotation = 90;
			GUI.DrawnItem drawn = Drawn(root, "Label").Single();
			// The top left corner, 25 left of and 10 above the pivot at 100,100, turns clockwise.
			Assert.Equal(110f, drawn.Rect.x, 3);
			Assert.Equal(75f, drawn.Rect.y, 3);
			Assert.Equal(90f, drawn.Rotation, 3);

			// The group's 15 degrees are added to the label's own 90.
			group.Rotation = 15;
			Assert.Equal(105f, label.CumulativeRotation());
			Assert.Equal(105f, Drawn(root, "Label").Single().Rotation, 3);
			// The frame leaves the GUI matrix as it found it, so a rotation does not carry over
			// into later drawing.
			Assert.Equal(Matrix4x4.identity, GUI.matrix);
		}
	}
}
