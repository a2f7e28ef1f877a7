/*
 * Renders a labelled list of radio options, one per item in DataSource, for choosing a single
 * entity. On first initialization it creates a per-instance Guid used as the radio group name. It
 * also compiles the title and description expressions into delegates, which each render reads to
 * fill every option's text. Clicking a radio stores the item in SelectedItem and raises
 * SelectedItemChanged, while IsSelected decides which radio is rendered checked.
 */
using GalnoLio.EasyAF.Core;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq;
using System.Linq.Expressions;

namespace GalnoLio.Blazor.Common.Controls.Metronic;

public class WizardRadioList<TSource> : ComponentBase where TSource : DbObservableObject, IIdentifiable<Guid>
{
    #region Properties

    [Parameter]
    public IEnumerable<TSource> DataSource { get; set; }

    [Parameter]
    public Expression<Func<TSource, object>> DescriptionProperty { get; set; }

    [Parameter]
    public string DisplayName { get; set; }

    [Parameter]
    public string IconClass { get; set; }

    [Parameter]
    public bool IsRequired { get; set; }

    [Parameter]
    public TSource SelectedItem { get; set; }

    [Parameter]
    public EventCallback<TSource> SelectedItemChanged { get; set; }

    [Parameter]
    public Expression<Func<TSource, object>> TitleProperty { get; set; }

    [Parameter]
    public string TooltipText { get; set; }

    #endregion

    #region Fields

    /// <summary>
    /// Compiled from DescriptionProperty and TitleProperty in OnInitialized; a delegate is left
    /// null when its expression is absent, which renders empty text.
    /// </summary>
    private Func<TSource, object> descriptionFunc;
    private Func<TSource, object> titleFunc;
    /// <summary>
    /// Shared as the name of every radio in this instance, so the browser treats them as one group,
    /// separate from any other instance on the page.
    /// </summary>
    private Guid id;

    #endregion

    #region Overrides

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With no DataSource nothing at all is emitted, not even the label.
        if (DataSource == null)
        {
            return;
        }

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

        builder.AddMarkupContent(9, "\n            ");

        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", IsRequired ? "required" : "");
        builder.AddContent(12, DisplayName);
        builder.CloseElement();

        builder.CloseElement();

        builder.AddMarkupContent(13, "\n        ");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "fv-row fv-plugins-icon-container");

        foreach (var option in DataSource)
        {
            builder.OpenElement(16, "label");
            builder.AddAttribute(17, "class", "d-flex flex-stack mb-5 cursor-pointer");
            // Keys each label by its item so the diff matches elements to items rather than to
            // position when DataSource is reordered or changed.
            builder.SetKey(option);

            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "d-flex align-items-center me-2");

            builder.OpenElement(20, "span");
            builder.AddAttribute(21, "class", "symbol symbol-50px me-6");
            builder.OpenElement(22, "span");
            builder.AddAttribute(23, "class", "symbol-label bg-light-primary");
            builder.OpenElement(24, "i");
            builder.AddAttribute(25, "class", IconClass);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(26, "\n                        ");

            builder.OpenElement(27, "span");
            builder.AddAttribute(28, "class", "d-flex flex-column");
            builder.OpenElement(29, "span");
            builder.AddAttribute(30, "class", "fw-bolder fs-6");
            builder.AddContent(31, titleFunc?.Invoke(option));
            builder.CloseElement();
            builder.AddMarkupContent(32, "\n                            ");
            builder.OpenElement(33, "span");
            builder.AddAttribute(34, "class", "fs-7 text-muted");
            builder.AddContent(35, descriptionFunc?.Invoke(option));
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.AddMarkupContent(36, "\n                    ");

            builder.OpenElement(37, "span");
            builder.AddAttribute(38, "class", "form-check form-check-custom form-check-solid");
            builder.OpenElement(39, "input");
            builder.AddAttribute(40, "class", "form-check-input");
            builder.AddAttribute(41, "type", "radio");
            builder.AddAttribute(42, "name", id);
            // The option's position in DataSource; for example, the third item gets value 2.
            // IndexOf uses the item type's equality, so duplicate items share the first matching
            // index.
            builder.AddAttribute(43, "value", DataSource.ToList().IndexOf(option));
            // A false result drops the checked attribute from the rendered input.
            builder.AddAttribute(44, "checked", IsSelected(option));
            builder.AddAttribute(45, "onclick", new Func<Task>(() => UpdateSelection(option)));
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        builder.AddMarkupContent(46, "<div class=\"fv-plugins-message-container invalid-feedback\"></div>");
        builder.CloseElement();

        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
    }

    protected override void OnInitialized()
    {
        // Generated once per component instance, so the group name stays stable across re-renders.
        id = Guid.NewGuid();

        // Only the expressions present at initialization are compiled; later changes to either
        // expression parameter are not recompiled.
        if (TitleProperty != null)
        {
            titleFunc = TitleProperty.Compile();
        }

        if (DescriptionProperty != null)
        {
            descriptionFunc = DescriptionProperty.Compile();
        }

    }

    #endregion

    #region Methods

    internal async Task UpdateSelection(TSource item)
    {
        // Stores the choice locally before notifying, so the next render checks the clicked item
        // even when the parent does not bind SelectedItem back.
        SelectedItem = item;
        await SelectedItemChanged.InvokeAsync(item);
    }

    internal bool IsSelected(TSource item)
    {
        // A missing item or no current selection means unchecked.
        if (item == null || SelectedItem == null)
        {
            return false;
        }

        Console.WriteLine(typeof(TSource).Name);
        // For types whose name contains KeyValuePair, the comparison goes through a dynamic Equals
        // call and returns the Value of its result. Every other type is matched by equal Id
        // values, so two distinct instances with the same Id count as selected.
        if (typeof(TSource).Name.Contains("KeyValuePair"))
        {
            return SelectedItem.Equals((dynamic)item).Value;
        }

        return SelectedItem.Id == item.Id;
    }

    #endregion

}
