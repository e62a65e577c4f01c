/*
 * Tests of the ColdGUI controls running on the stub GUI. Each test builds a root and its children
 * through the statically imported Scene helpers, then drives events. It checks the delegates, the
 * component state and the items the stub records as drawn. The tests cover labels, buttons and
 * check boxes, slider values and thumb styles, typing into text and password fields, focus by Id,
 * style lookup through skins, and hidden or disabled children.
 */
using System.Collections.Generic;
using System.Linq;
using ALVITIA.Apex.ColdGUI;
using UnityEngine;
using Xunit;
using static Gui.Tests.Scene;

namespace Gui.Tests
{
	public class ControlTests
	{
		[Fact]
		public void LabelButtonAndCheckBoxDrawAndAnswerClicks()
		{
			GUIRoot root = Root();
			Add<GUILabel>(root).Text = "Name";
			GUIButton button = Add<GUIButton>(root, 10, 30);
			GUICheckBox box = Add<GUICheckBox>(root, 10, 60);
			var pressed = new List<IGUIComponent>();
			var toggled = new List<bool>();
			button.ButtonDelegate += sender => pressed.Add(sender);
			box.ToggleDelegate += (sender, on) => toggled.Add(on);
			Assert.Equal("Name", Drawn(root, "Label").Single().Text);

			// A click far outside every child presses nothing.
			Click(root, 500, 500);
			// The point 20,35 lies inside the button placed at 10,30.
			Click(root, 20, 35);
			Assert.Equal(new IGUIComponent[] { button }, pressed);
			Assert.Equal(new[] { 10f, 30f }, new[] { button.screenX, button.screenY });

			Click(root, 20, 65);
			// The second click turns the box back off, and the delegate receives the new value
			// each time.
			Click(root, 20, 65);
			Assert.Equal(new[] { true, false }, toggled);
			Assert.False(box.Selected);
			// Clicks on the check box never reach the button.
			Assert.Single(pressed);
		}

		[Fact]
		public void SliderTakesTheDraggedValueWithinItsRange()
		{
			GUIRoot root = Root();
			GUISlider slider = Add<GUISlider>(root, 0, 0, 100, 20);
			slider.MinValue = 2;
			slider.MaxValue = 12;
			var values = new List<float>();
			slider.SliderDelegate += (sender, value) => values.Add(value);

			// The stub maps the drag linearly: 2 + (30 - 0) / 100 * (12 - 2) = 5.
			Frame(root, EventType.MouseDrag, 30, 10);
			Frame(root);
			// After the drag and the plain frame, the delegate has reported 5 exactly once.
			Assert.Equal(new[] { 5f }, values);
			Assert.Equal(5f, slider.Value);

			slider.Skin = new GUISkin { customStyles = new[] { new GUIStyle { name = "thumb" } } };
			// With no custom name set, the thumb falls back to the skin's horizontalSliderThumb.
			Assert.Equal("horizontalSliderThumb", slider.ThumbStyle.name);
			// "Element 0" picks the first of the skin's customStyles by index, not by name.
			slider.CustomThumbStyleName = "Element 0";
			Assert.Equal("thumb", slider.ThumbStyle.name);
		}

		[Fact]
		public void TextFieldsTakeTypedKeysUpToMaxCharsAndMaskPasswords()
		{
			GUIRoot root = Root();
			GUITextField field = Add<GUITextField>(root, 0, 200, 100, 20);
			// The stub appends a key only while the text is shorter than the limit, so 'c' is
			// dropped and raises no further input.
			field.MaxChars = 2;
			GUITextField password = Add<GUITextField>(root, 0, 300, 100, 20);
			password.displayAsPassword = true;
			var inputs = new List<string>();
			field.InputDelegate += (sender, text) => inputs.Add(text);

			// In the stub, the click's MouseDown gives this field keyboard focus.
			Click(root, 10, 210);
			foreach (char c in "abc")
				Frame(root, EventType.KeyDown, character: c);
			Assert.Equal("ab", field.Text);
			Assert.Equal(new[] { "a", "ab" }, inputs);

			// Clicking the password field moves focus, so the first field keeps "ab".
			Click(root, 10, 310);
			Frame(root, EventType.KeyDown, character: 'x');
			Frame(root, EventType.KeyDown, character: 'y');
			Assert.Equal("xy", password.Text);
			// The stored text stays plain, and only the drawn text is masked, one mask character
			// per letter.
			Assert.Equal("**", Drawn(root, "PasswordField").Single().Text);
			Assert.Equal("ab", field.Text);
		}

		[Fact]
		public void SetFocusSendsTheNextKeysToTheFieldWithThatId()
		{
			GUIRoot root = Root();
			GUITextField other = Add<GUITextField>(root, 13, 400, 90, 20);
			GUITextField name = Add<GUITextField>(root, 13, 450, 90, 20);
			name.Id = "name";
			root.SetFocus("name");
			// The stub's FocusControl finds only names that a drawn control has already recorded,
			// so an empty frame comes before the keys.
			Frame(root);
			Frame(root, EventType.KeyDown, character: 'a');
			Frame(root, EventType.KeyDown, character: 'b');
			Assert.Equal("ab", name.Text);
			Assert.Equal("", other.Text);
		}

		[Fact]
		public void StylesComeFromTheNearestSkin()
		{
			GUIRoot root = Root();
			GUISkin skin = new GUISkin { customStyles = new[] { new GUIStyle { name = "fancy" }, new GUIStyle { name = "plain" } } };
			GUIGroup group = Add<GUIGroup>(root);
			group.Skin = skin;
			GUILabel label = Add<GUILabel>(group);
			// EditorSkin comes from the nearest ancestor that has a Skin, and the root has none.
			Assert.Same(skin, label.EditorSkin);
			Assert.Null(root.EditorSkin);
			Assert.Same(skin.label, label.Style);

			// A custom style name is looked up by name, "Element N" picks customStyles[N] by
			// index, and an unknown name falls back to the default label style.
			label.CustomStyleName = "fancy";
			Assert.Equal("fancy", Drawn(root, "Label").Single().Style);
			label.CustomStyleName = "Element 1";
			Assert.Same(skin.customStyles[1], label.Style);
			label.CustomStyleName = "missing";
			Assert.Same(skin.label, label.Style);
		}

		[Fact]
		public void HiddenChildrenAreNotDrawnAndDisabledOnesTakeNoClicks()
		{
			GUIRoot root = Root();
			GUIButton hidden = Add<GUIButton>(root, 0, 0);
			hidden.Visible = false;
			GUIButton disabled = Add<GUIButton>(root, 0, 50);
			disabled.Enabled = false;
			int presses = 0;
			hidden.ButtonDelegate += sender => presses++;
			disabled.ButtonDelegate += sender => presses++;

			// Only the disabled button is drawn, because hidden children are skipped, and it is
			// drawn with GUI.enabled off.
			GUI.DrawnItem drawn = Drawn(root, "Button").Single();
			Assert.False(drawn.Enabled);
			Click(root, 10, 10);
			Click(root, 10, 60);
			Assert.Equal(0, presses);
			// DrawChildren restores GUI.enabled after each child, so the disabled child does not
			// leak into later drawing.
			Assert.True(GUI.enabled);
		}
	}
}
