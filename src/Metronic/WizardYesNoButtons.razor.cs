/*
 * Renders a labelled pair of No and Yes buttons bound to a boolean Value. The button matching the
 * current value is drawn in the primary style and the other in the light style. Clicking either
 * calls UpdateValue with that button's value, which stores it and raises ValueChanged so a parent
 * can bind to it.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace GalnoLio.Blazor.Common.Controls.Metronic;

public class WizardYesNoButtons : ComponentBase
{

	#region Properties

	[Parameter]
	public string DisplayName { get; set; }

	[Parameter]
	public bool IsRequired { get; set; }

	[Parameter]
	public bool Value { get; set; }

	[Parameter]
	public EventCallback<bool> ValueChanged { get; set; }

	[Parameter]
	public string? TooltipText { get; set; }

	#endregion

	#region Overrides

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "fv-row mb-10");

		builder.OpenElement(2, "label");
		builder.AddAttribute(3, "class", "d-flex align-items-center fs-5 fw-bold mb-2");

		builder.OpenComponent<HxTooltip>(4);
		builder.AddAttribute(5, "Text", TooltipText);
		builder.AddAttribute(6, "WrapperCssClass", "me-2");
		builder.AddAttribute(7, "ChildContent", (RenderFragment)(tooltipBuilder =>
			tooltipBuilder.AddMarkupContent(8, "<i class=\"fad fa-question-circle fs-7\"></i>")));
		builder.CloseComponent();

		builder.AddMarkupContent(9, "\n        ");

		builder.OpenElement(10, "span");
		builder.AddAttribute(11, "class", IsRequired ? "required" : "");
		builder.AddContent(12, DisplayName);
		builder.CloseElement();

		builder.CloseElement();

		builder.AddMarkupContent(13, "\n    ");

		builder.OpenElement(14, "div");
		builder.AddAttribute(15, "class", "fv-row d-flex");

		builder.OpenElement(16, "button");
		// Primary when Value is false, so with the default of false the No button starts
		// highlighted.
		builder.AddAttribute(17, "class", "btn " + (!Value ? "btn-primary" : "btn-light") + " me-2");
		// Created with this component as receiver, so after the handler finishes the component
		// re-renders and the highlighted button swaps.
		builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UpdateValue(false)));
		builder.AddContent(19, "No");
		builder.CloseElement();

		builder.AddMarkupContent(20, "\n        ");

		builder.OpenElement(21, "button");
		builder.AddAttribute(22, "class", "btn " + (Value ? "btn-primary" : "btn-light") + " px-6");
		builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UpdateValue(true)));
		builder.AddContent(24, "Yes");
		builder.CloseElement();

		builder.AddMarkupContent(25, "\n        <div class=\"fv-plugins-message-container invalid-feedback\"></div>");
		builder.CloseElement();

		builder.CloseElement();
	}

	#endregion

	#region Methods

	internal async Task UpdateValue(bool value)
	{
		// Updated before notifying so the highlight changes even if no ValueChanged handler is
		// set; clicking the already-selected button still raises the callback with the same value.
		Value = value;
		await ValueChanged.InvokeAsync(value);
	}

	#endregion

}
