/*
 * Wraps a BindableSelect in the same labelled row with a tooltip that the other wizard inputs use.
 * Apart from the label text and tooltip, the parameters are forwarded unchanged to the select.
 * These include the text and value expressions and the optional leading placeholder option, so the
 * inner component handles selection state and change notification.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;

namespace GalnoLio.Blazor.Common.Controls.Metronic;

public class WizardSelectList<TSource> : ComponentBase
{

	#region Properties

	[Parameter]
	public List<TSource> DataSource { get; set; }

	[Parameter]
	public string DisplayName { get; set; }

	[Parameter]
	public bool IsRequired { get; set; }

	[Parameter]
	public TSource SelectedItem { get; set; }

	[Parameter]
	public EventCallback<TSource> SelectedItemChanged { get; set; }

	[Parameter]
	public Expression<Func<TSource, object>> OptionText { get; set; }

	[Parameter]
	public Expression<Func<TSource, object>> OptionValue { get; set; }

	[Parameter]
	public bool ShowFirstOption { get; set; }

	[Parameter]
	public string FirstOptionText { get; set; } = "Select one...";

	[Parameter]
	public string TooltipText { get; set; }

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
		// An empty class when not required, so the required marker styling only appears on
		// required fields.
		builder.AddAttribute(11, "class", IsRequired ? "required" : "");
		builder.AddContent(12, DisplayName);
		builder.CloseElement();

		builder.CloseElement();

		builder.AddMarkupContent(13, "\n    ");

		builder.OpenElement(14, "div");
		builder.AddAttribute(15, "class", "fv-row fv-plugins-icon-container");

		builder.OpenComponent<BindableSelect<TSource>>(16);
		builder.AddAttribute(17, "DataSource", DataSource);
		builder.AddAttribute(18, "ShowFirstOption", ShowFirstOption);
		builder.AddAttribute(19, "FirstOptionText", FirstOptionText);
		builder.AddAttribute(20, "OptionText", OptionText);
		builder.AddAttribute(21, "OptionValue", OptionValue);
		builder.AddAttribute(22, "SelectedItem", SelectedItem);
		// The parent's SelectedItemChanged is passed through EventCallback.Factory with this
		// component as receiver, so selections made in the select reach the parent's handler.
		builder.AddAttribute(23, "SelectedItemChanged", EventCallback.Factory.Create<TSource>(this, SelectedItemChanged));
		builder.CloseComponent();

		builder.AddMarkupContent(24, "\n        <div class=\"fv-plugins-message-container invalid-feedback\"></div>");
		builder.CloseElement();

		builder.CloseElement();
	}

	#endregion

	#region Methods

	/// <summary>
	/// Sets SelectedItem before awaiting SelectedItemChanged, so this instance holds the new item
	/// even if the parent handler does not feed it back.
	/// </summary>
	internal async Task UpdateSelection(TSource item)
	{
		SelectedItem = item;
		await SelectedItemChanged.InvokeAsync(item);
	}

	#endregion

}
