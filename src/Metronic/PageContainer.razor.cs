/*
 * Lays out a page as interstitial content followed by a content div that holds an optional toolbar
 * and the main post area. ShouldShowToolbar is invoked on every render to choose between two
 * branches. One is the toolbar markup, which hosts ToolbarContent on the left and ToolbarActions
 * on the right. The other is a NoToolbar component that adjusts the wrapper padding instead.
 * Fragments left unset render nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GalnoLio.Blazor.Common.Controls.Metronic;

public class PageContainer : ComponentBase
{

	#region Parameters

	[Parameter]
	public RenderFragment InterstitialContent { get; set; }

	[Parameter]
	public string PageClass { get; set; }

	[Parameter]
	public RenderFragment PageContent { get; set; }

	[Parameter]
	public RenderFragment ToolbarContent { get; set; }

	[Parameter]
	public RenderFragment ToolbarActions { get; set; }

	[Parameter]
	public Func<bool> ShouldShowToolbar { get; set; } = () => false;

	#endregion

	#region Overrides

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddContent(0, InterstitialContent);
		builder.AddMarkupContent(1, "\n\n");

		builder.OpenElement(2, "div");
		// A null PageClass concatenates as empty, leaving only a trailing space in the class list.
		builder.AddAttribute(3, "class", "content d-flex flex-column flex-column-fluid " + PageClass);
		builder.AddAttribute(4, "id", "kt_content");

		// Evaluated on each render, so a predicate that reads changing state switches between the
		// two branches on later renders.
		if (ShouldShowToolbar.Invoke())
		{
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "toolbar");
			builder.AddAttribute(7, "id", "kt_toolbar");

			builder.OpenElement(8, "div");
			builder.AddAttribute(9, "id", "kt_toolbar_container");
			builder.AddAttribute(10, "class", "container-fluid d-flex flex-stack");

			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "d-flex align-items-center me-3");
			builder.AddContent(13, ToolbarContent);
			builder.CloseElement();

			builder.AddMarkupContent(14, "\n\t\t\t\t");

			builder.OpenElement(15, "div");
			builder.AddAttribute(16, "class", "d-flex align-items-center py-1");
			builder.AddContent(17, ToolbarActions);
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}
		else
		{
			builder.OpenComponent<NoToolbar>(18);
			builder.CloseComponent();
		}

		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "post d-flex flex-column flex-column-fluid container-fluid");
		builder.AddAttribute(21, "id", "kt_post");
		builder.AddContent(22, PageContent);
		builder.CloseElement();

		builder.CloseElement();
	}

	#endregion

}
