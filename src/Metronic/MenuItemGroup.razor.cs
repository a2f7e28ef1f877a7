/*
 * Renders one navigation entry as a menu item and recurses into its children to build an
 * accordion. An item with at least one child becomes a click-triggered accordion wrapper. That
 * wrapper holds its own MenuItem header and a sub-panel of nested MenuItemGroup instances. A
 * childless item renders a bare MenuItem.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GalnoLio.BlazorEssentials.Navigation;
using GalnoLio.BlazorEssentials;
using System.Linq;

namespace GalnoLio.Blazor.Common.Controls.Metronic;

public class MenuItemGroup : ComponentBase
{

	[Parameter]
	public NavigationItem NavigationItem { get; set; }

	[Parameter]
	public MenuItem.MenuLinkStyle Style { get; set; }

	[CascadingParameter]
	public AppStateBase? AppState { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// A null Children list and an empty one both fall through to the plain MenuItem at the
		// end. NavigationItem itself must be set, or this line throws.
		if (NavigationItem.Children != null && NavigationItem.Children.Any())
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "data-kt-menu-trigger", "click");
			builder.AddAttribute(2, "class", "menu-item menu-accordion");

			builder.OpenComponent<MenuItem>(3);
			builder.AddAttribute(4, "NavigationItem", NavigationItem);
			builder.AddAttribute(5, "Style", Style);
			builder.CloseComponent();

			builder.AddMarkupContent(6, "\n        ");

			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "menu-sub menu-sub-accordion menu-active-bg");
			// Every descendant gets Bullet style whatever Style this group received, so only the
			// top-level header keeps the caller's style; grandchildren also render with bullets.
			foreach (NavigationItem child in NavigationItem.Children)
			{
				builder.OpenComponent<MenuItemGroup>(9);
				builder.AddAttribute(10, "NavigationItem", child);
				builder.AddAttribute(11, "Style", MenuItem.MenuLinkStyle.Bullet);
				builder.CloseComponent();
			}
			builder.CloseElement();

			builder.CloseElement();
			return;
		}

		builder.OpenComponent<MenuItem>(12);
		builder.AddAttribute(13, "NavigationItem", NavigationItem);
		builder.AddAttribute(14, "Style", Style);
		builder.CloseComponent();
	}

}
