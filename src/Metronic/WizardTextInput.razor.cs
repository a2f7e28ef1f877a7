/*
 * Renders a labelled text box whose value is pushed to the parent through ValueChanged, fitting
 * the Value/ValueChanged pair used for two-way binding. The input is drawn from Value on every
 * render and reports edits through its change event.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GalnoLio.Blazor.Common.Controls.Metronic;

public class WizardTextInput : ComponentBase
{

	#region Properties

	[Parameter]
	public bool IsRequired { get; set; }

	[Parameter]
	public string DisplayName { get; set; }

	[Parameter]
	public string TooltipText { get; set; }

	[Parameter]
	public string Value { get; set; }

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	#endregion

	#region Overrides

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "fv-row mb-10 fv-plugins-icon-container");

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

		builder.OpenElement(14, "input");
		builder.AddAttribute(15, "type", "text");
		builder.AddAttribute(16, "class", "form-control form-control-lg form-control-solid");
		builder.AddAttribute(17, "placeholder", "");
		builder.AddAttribute(18, "value", Value);
		// The change event fires when the edit is committed, such as on blur, not on each
		// keystroke, so the parent sees only the final text.
		builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnValueChanged));
		builder.CloseElement();

		builder.AddMarkupContent(20, "\n<div class=\"fv-plugins-message-container invalid-feedback\"></div>");
		builder.CloseElement();
	}

	#endregion

	#region Methods

	private Task OnValueChanged(ChangeEventArgs args) 
	{ 
		// Set locally before notifying so the rendered value matches what was typed even if the
		// parent ignores the callback; the cast assumes the event carries a string.
		Value = (string)args.Value;
		return ValueChanged.InvokeAsync(Value);
	}
	
	#endregion

}
