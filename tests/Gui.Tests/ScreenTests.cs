/*
 * Checks how the root maps its 800 x 600 design onto the screen. It covers each scale mode,
 * full-screen sizing, alpha, the border bars drawn over spare screen, mouse-over coordinates, and
 * the editor draw path with scrolling and a pending destroy. Each test sets the resolution through
 * Root and reads what the next frame draws.
 */
using System.Linq;
using ALVITIA.Apex.ColdGUI;
using UnityEngine;
using Xunit;
using static Gui.Tests.Scene;

namespace Gui.Tests
{
	public class ScreenTests
	{
		/// <summary>
		/// Worked for the label at 10,10 sized 100 x 20. NoScale on 1000 x 700 centres the GUI at
		/// 100,50. StretchToFill scales x by 2 and y by 1.5. ScaleAndCrop uses the larger scale, 2,
		/// so the 1200 high GUI sits at y = -150. ScaleToFit uses the smaller, 1.5, so the 1200
		/// wide GUI sits at x = 200.
		/// </summary>
		[Theory]
		[InlineData(ColdGUIScaleMode.NoScale, 1000, 700, 110, 60, 100, 20)]
		[InlineData(ColdGUIScaleMode.NoScale, 400, 300, 10, 10, 100, 20)]
		[InlineData(ColdGUIScaleMode.StretchToFill, 1600, 900, 20, 15, 200, 30)]
		[InlineData(ColdGUIScaleMode.ScaleAndCrop, 1600, 900, 20, -130, 200, 40)]
		[InlineData(ColdGUIScaleMode.ScaleToFit, 1600, 900, 215, 15, 150, 30)]
		public void ScaleModesPlaceTheGUIOnTheScreen(ColdGUIScaleMode mode, int screenWidth, int screenHeight, float x, float y, float width, float height)
		{
			GUIRoot root = Root(screenWidth, screenHeight);
			root.GUIScaleMode = mode;
			Add<GUILabel>(root, 10, 10);
			Assert.Equal(new Rect(x, y, width, height), Drawn(root, "Label").Single().Rect);
			// Each mode restores the GUI matrix once the frame is done.
			Assert.Equal(Matrix4x4.identity, GUI.matrix);
		}

		[Fact]
		public void FullScreenRootTakesTheScreenSizeAndAlphaReachesTheColour()
		{
			GUIRoot root = Root(1000, 700);
			root.UsingFullScreen = true;
			root.alpha = 0.5f;
			GUILabel label = Add<GUILabel>(root, 0, 0, 1, 1);
			// With both flags on, width and height 1 mean the whole parent, here the 1000 x 700
			// screen.
			label.RelativeWidth = label.RelativeHeight = true;
			GUI.DrawnItem drawn = Drawn(root, "Label").Single();
			Assert.Equal(new Rect(0, 0, 1000, 700), drawn.Rect);
			// The root's alpha reaches the drawn item's alpha.
			Assert.Equal(0.5f, drawn.Alpha);
		}

		[Theory]
		[InlineData(ColdGUIScaleMode.ScaleToFit, true, 1600, 900, 2)]
		[InlineData(ColdGUIScaleMode.ScaleToFit, true, 800, 900, 2)]
		[InlineData(ColdGUIScaleMode.NoScale, true, 1600, 900, 4)]
		[InlineData(ColdGUIScaleMode.NoScale, true, 1600, 600, 4)]
		[InlineData(ColdGUIScaleMode.ScaleToFit, false, 1600, 900, 0)]
		public void BordersFillTheSpareScreen(ColdGUIScaleMode mode, bool drawBorders, int screenWidth, int screenHeight, int bars)
		{
			GUIRoot root = Root(screenWidth, screenHeight);
			root.GUIScaleMode = mode;
			root.DrawBorders = drawBorders;
			root.BorderColor = new Color(1, 0, 0, 1);
			var drawn = Drawn(root, "Texture");
			Assert.Equal(bars, drawn.Count);
			Assert.All(drawn, item => Assert.Equal(root.BorderColor, item.Color));
			if (bars == 2 && screenWidth == 1600)
			{
				// The GUI covers 200 to 1400 on the screen; the bars cover the rest.
				Assert.Equal(200f, drawn[0].Rect.x + drawn[0].Rect.width);
				Assert.Equal(1400f, drawn[1].Rect.x);
			}
			if (mode == ColdGUIScaleMode.NoScale)
			{
				// Half the spare width on each side, down the whole screen.
				Assert.Equal(new Rect(0, 0, 400, screenHeight), drawn[0].Rect);
				// 1600 less 800 leaves 800 spare, 400 on each side; index 2 is the right bar, at
				// 1200.
				Assert.Equal(new Rect(1200, 0, 400, screenHeight), drawn[2].Rect);
			}
		}

		[Fact]
		public void MouseOverReportsThePositionLessTheCentringOffset()
		{
			GUIRoot root = Root(1000, 700);
			GUILabel label = Add<GUILabel>(root, 10, 10);
			Vector2? reported = null;
			root.MouseOverDelegate += (sender, position) => reported = position;

			// On 1000 x 700 the GUI is centred at 100,50, so 150,70 becomes 50,20, which is inside
			// the label at 10,10.
			Frame(root, EventType.Repaint, 150, 70);
			Assert.Equal(new Vector2(50, 20), reported);
			Assert.Same(label, root.mouseOverEventSender);

			reported = null;
			Frame(root, EventType.Repaint, 900, 600);
			// 900,600 becomes 800,550, where no label is, and the delegate is not called.
			Assert.Null(reported);
		}

		class ScrolledRoot : GUIRoot
		{
			public void ScrollTo(Vector2 position)
			{
				// Exposes the editor scroll position, which the test cannot set from outside the
				// root.
				editorScrollPosition = position;
			}
		}

		[Fact]
		public void EditorDrawScrollsTheChildrenAndDestroysThePendingObject()
		{
			Screen.SetResolution(800, 600, false);
			ScrolledRoot root = new GameObject("root").AddComponent<ScrolledRoot>();
			root.TranslateX = 5;
			root.Width = 100;
			root.Height = 50;
			root.LayoutType = GUILayoutType.GUILayoutVertical;
			Add<GUILabel>(root, 0, 0, 100, 40);
			GUILabel pending = Add<GUILabel>(root, 0, 0, 120, 40);
			Add<GUILabel>(root, 0, 0, 80, 40);
			root.toDestroy = pending.gameObject;
			root.ScrollTo(new Vector2(0, 30));

			// EditorDraw is called directly rather than through Frame, so the drawn list has to be
			// cleared here.
			GUI.Drawn.Clear();
			root.EditorDraw();
			// EditorDraw destroys the pending object and clears the field, leaving two children.
			Assert.Null(root.toDestroy);
			Assert.Equal(2, root.Children.Count);
			// The vertical layout stacks the 40 high labels at 0 and 40; scrolling by 30 moves
			// them to -30 and 10, and the root's x of 5 shifts both.
			Assert.Equal(new[] { new Rect(5, -30, 100, 40), new Rect(5, 10, 80, 40) }, GUI.Drawn.Select(item => item.Rect));
			// Content size counts only the remaining labels: the widest is 100, and 40 + 40 gives
			// 80.
			Assert.Equal(new Rect(0, 0, 100, 80), root.Layout.GetContentSize(root, root.Children));
			Assert.Equal(new Vector2(0, 30), ((IGUIContainer)root).ScrollOffset());
		}
	}
}
