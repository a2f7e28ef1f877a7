// Stand-in for the Havit Blazor Bootstrap components that src/ uses; the package is not served
// here. Each takes exactly the parameters src/ passes it and renders plain Bootstrap 5 markup.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Havit.Blazor.Components.Web
{
    /// <summary>
    /// The direction a dropdown menu opens in.
    /// </summary>
    public enum DropdownDirection
    {
        Down,
        Up,
        Start,
        End
    }
}

namespace Havit.Blazor.Components.Web.Bootstrap
{
    /// <summary>
    /// Wraps its content in a span that carries <see cref="Text"/> as its tooltip.
    /// </summary>
    public class HxTooltip : ComponentBase
    {
        [Parameter]
        public string Text { get; set; }

        [Parameter]
        public string WrapperCssClass { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", WrapperCssClass);
            builder.AddAttribute(2, "data-bs-toggle", "tooltip");
            // Only the data-bs-toggle and title attributes are written here. The Havit HxTooltip
            // also creates the Bootstrap tooltip through JavaScript, so without that step a
            // browser shows at most its native title tooltip.
            builder.AddAttribute(3, "title", Text);
            builder.AddContent(4, ChildContent);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// A Bootstrap button, inside an <see cref="HxTooltip"/> when <see cref="Tooltip"/> is set.
    /// </summary>
    public class HxButton : ComponentBase
    {
        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public EventCallback<MouseEventArgs> OnClick { get; set; }

        [Parameter]
        public bool? Enabled { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public string Tooltip { get; set; }

        [Parameter]
        public string TooltipWrapperCssClass { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (string.IsNullOrEmpty(Tooltip))
            {
                BuildButton(builder);
                return;
            }
            builder.OpenComponent<HxTooltip>(0);
            builder.AddAttribute(1, "Text", Tooltip);
            builder.AddAttribute(2, "WrapperCssClass", TooltipWrapperCssClass);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildButton);
            builder.CloseComponent();
        }

        private void BuildButton(RenderTreeBuilder builder)
        {
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "class", "btn " + CssClass);
            builder.AddAttribute(7, "disabled", Enabled == false);
            // OnClick goes straight to the button. The Havit HxButton by default also ignores
            // further clicks while an OnClick handler is still running, and this stub does not.
            builder.AddAttribute(8, "onclick", OnClick);
            builder.AddContent(9, ChildContent);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// A Bootstrap button group.
    /// </summary>
    public class HxButtonGroup : ComponentBase
    {
        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public string AriaLabel { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "btn-group " + CssClass);
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", AriaLabel);
            builder.AddContent(4, ChildContent);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// A button group holding a dropdown that opens in <see cref="Direction"/>; with
    /// <see cref="Split"/> its toggle is the split part beside a main button.
    /// </summary>
    public class HxDropdownButtonGroup : ComponentBase
    {
        [Parameter]
        public DropdownDirection Direction { get; set; }

        [Parameter]
        public bool Split { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        private string GetDirectionClass()
        {
            return Direction switch
            {
                DropdownDirection.Up => "dropup",
                DropdownDirection.Start => "dropstart",
                DropdownDirection.End => "dropend",
                _ => "dropdown",
            };
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "btn-group " + GetDirectionClass());
            builder.OpenComponent<CascadingValue<HxDropdownButtonGroup>>(2);
            builder.AddAttribute(3, "Value", this);
            builder.AddAttribute(4, "IsFixed", true);
            builder.AddAttribute(5, "ChildContent", ChildContent);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// The button that opens the dropdown menu beside it.
    /// </summary>
    public class HxDropdownToggleButton : ComponentBase
    {
        [CascadingParameter]
        public HxDropdownButtonGroup DropdownButtonGroup { get; set; }

        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public bool? Enabled { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var split = DropdownButtonGroup?.Split == true ? " dropdown-toggle-split" : "";
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "btn dropdown-toggle" + split + " " + CssClass);
            builder.AddAttribute(3, "data-bs-toggle", "dropdown");
            builder.AddAttribute(4, "aria-expanded", "false");
            builder.AddAttribute(5, "disabled", Enabled == false);
            builder.AddContent(6, ChildContent);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// The list of a dropdown's items.
    /// </summary>
    public class HxDropdownMenu : ComponentBase
    {
        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class", "dropdown-menu " + CssClass);
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// A heading inside a dropdown menu.
    /// </summary>
    public class HxDropdownHeader : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "li");
            builder.OpenElement(1, "h6");
            builder.AddAttribute(2, "class", "dropdown-header");
            builder.AddContent(3, ChildContent);
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// A separator line inside a dropdown menu.
    /// </summary>
    public class HxDropdownDivider : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<li><hr class=\"dropdown-divider\"></li>");
        }
    }

    /// <summary>
    /// A clickable entry of a dropdown menu.
    /// </summary>
    public class HxDropdownItem : ComponentBase
    {
        [Parameter]
        public EventCallback<MouseEventArgs> OnClick { get; set; }

        [Parameter]
        public bool? Enabled { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "li");
            builder.OpenElement(1, "button");
            builder.AddAttribute(2, "type", "button");
            builder.AddAttribute(3, "class", "dropdown-item");
            builder.AddAttribute(4, "disabled", Enabled == false);
            builder.AddAttribute(5, "onclick", OnClick);
            builder.AddContent(6, ChildContent);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
