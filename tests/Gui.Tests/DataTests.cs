/*
 * Exercises the data-driven parts of the GUI: a selection grid whose items are selected one at a
 * time, a template list that builds nested components under a transform, and data containers whose
 * template list setter merges rather than replaces. Each test builds a fresh root through the
 * Scene helpers. It then plays frames or adds templates and checks drawn rects, children, ids and
 * delegate calls. The local Template records which component its events reached, so the tests can
 * check that both properties and events are applied to the built component.
 */
using System.Collections.Generic;
using System.Linq;
using ALVITIA.Apex.ColdGUI;
using UnityEngine;
using Xunit;
using static Gui.Tests.Scene;

namespace Gui.Tests
{
	public class DataTests
	{
		/// <summary>
		/// A caller's own template: it names a component and sets its Id.
		/// </summary>
		class Template : IGUITemplate
		{
			public Template(string componentType, string id)
			{
				ComponentType = componentType;
				Id = id;
			}

			/// <summary>
			/// Copied onto the built component by ApplyProperties; the tests read it back through
			/// that component's Id.
			/// </summary>
			public string Id;
			/// <summary>
			/// Stays null until ApplyEvents runs, so a test can check which component received the
			/// events.
			/// </summary>
			public IGUIComponent EventsAppliedTo;
			public List<IGUITemplate> ChildTemplates { get; } = new List<IGUITemplate>();
			public string ComponentType { get; }
			/// <summary>
			/// Filled by the template list when it builds the component, and left null when the
			/// list has no transform to build under.
			/// </summary>
			public Transform ReferencedObject { get; set; }

			public void ApplyProperties(IGUIComponent component)
			{
				component.Id = Id;
			}

			public void ApplyEvents(IGUIComponent component)
			{
				EventsAppliedTo = component;
			}
		}

		[Fact]
		public void GridItemsAreSelectedOneAtATime()
		{
			GUIRoot root = Root();
			GUISelectionGrid grid = Add<GUISelectionGrid>(root, 0, 0, 300, 40);
			// The drawn toggles are expected to use this custom style, which the grid looks up by
			// the name GridItem.
			grid.Skin = new GUISkin { customStyles = new[] { new GUIStyle { name = "GridItem" } } };
			// Item sizes are fractions of the 300 x 40 grid, so each item is 150 x 40 and the two
			// sit side by side.
			grid.GridItemDefaultWidth = 0.5f;
			grid.GridItemDefaultHeight = 1;
			IGUIGridItem first = grid.AddGridItem();
			IGUIGridItem second = grid.AddGridItem();
			var selected = new List<IGUIComponent>();
			grid.SelectedDelegate += sender => selected.Add(sender);
			// The first item added starts selected, and Order follows the order in which items
			// were added.
			Assert.True(first.Selected);
			Assert.Equal(new[] { 0, 1 }, new[] { first.Order, second.Order });
			var drawn = Drawn(root, "Toggle");
			Assert.Equal(new[] { new Rect(0, 0, 150, 40), new Rect(150, 0, 150, 40) }, drawn.Select(item => item.Rect));
			Assert.All(drawn, item => Assert.Equal("GridItem", item.Style));

			// x = 200 falls in the second item, which spans 150 to 300.
			Click(root, 200, 10);
			Click(root, 200, 10);
			// The second click lands on an item that is already selected, so it adds no second
			// entry.
			Assert.Equal(new IGUIComponent[] { second }, selected);
			Assert.False(first.Selected);
			Assert.True(second.Selected);
		}

		[Fact]
		public void TemplateListBuildsAndRemovesComponents()
		{
			GUIRoot root = Root();
			// Bound to the root's transform, so adding a template builds its component there at
			// once, children included.
			GUITemplateList list = new GUITemplateList(root.transform);
			Template outer = new Template("GUIGroup", "outer");
			Template inner = new Template("GUILabel", "inner");
			outer.ChildTemplates.Add(inner);
			list.Add(outer);
			GUIGroup group = outer.ReferencedObject.GetComponent<GUIGroup>();
			GUILabel label = inner.ReferencedObject.GetComponent<GUILabel>();
			Assert.Equal(new IGUIComponent[] { group }, root.Children);
			Assert.Equal(new IGUIComponent[] { label }, group.Children);
			Assert.Equal("inner", label.Id);
			Assert.Same(group, outer.EventsAppliedTo);

			// Remove reports success and takes the built group off the root as well as the
			// template out of the list.
			Assert.True(list.Remove(outer));
			Assert.Empty(root.Children);
			Assert.Empty(list);

			Template stored = new Template("GUILabel", "stored");
			// A list with no transform only stores the template and builds nothing.
			new GUITemplateList(null).Add(stored);
			Assert.Null(stored.ReferencedObject);
		}

		[Theory]
		[InlineData("GUIDataGroup")]
		[InlineData("GUIDataSelectionGrid")]
		public void SettingTheTemplateListMergesIntoTheOneItHolds(string containerType)
		{
			GUIRoot root = Root();
			IGUIComponent container = root.AddNewChildComponent(containerType);
			IGUIDataContainer grid = container as IGUIDataContainer;
			IGUIDataGroup group = container as IGUIDataGroup;
			// Each container type exposes the list through a different interface, so the test
			// reads it through whichever one the container implements.
			IGUITemplateList list = grid != null ? grid.TemplateList : group.TemplateList;
			Template kept = new Template("GUILabel", "kept");
			Template gone = new Template("GUILabel", "gone");
			Template added = new Template("GUILabel", "added");
			list.Add(kept);
			list.Add(gone);

			GUITemplateList replacement = new GUITemplateList(null) { added, kept };
			if (grid != null)
				grid.TemplateList = replacement;
			else
				group.TemplateList = replacement;
			// The container keeps the list instance it already held, even after being given a new
			// one.
			Assert.Same(list, grid != null ? grid.TemplateList : group.TemplateList);
			// After the merge, gone is dropped, kept keeps its earlier place, and added follows
			// it, even though the replacement lists added first.
			Assert.Equal(new IGUITemplate[] { kept, added }, list);
			Assert.Equal(new[] { "kept", "added" }, ((IGUIContainer)container).Children.Select(child => child.Id));
		}
	}
}
