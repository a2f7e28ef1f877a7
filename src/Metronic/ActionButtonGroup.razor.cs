/*
 * Renders a centred Bootstrap button group from a list of ActionButtons. Each entry with children
 * is handed to ActionButtonDropdown, which builds its menu, and every other entry becomes a plain
 * HxButton with tooltip, icon and text. ActionButtons and each button's Children must be non-null,
 * since the loop and Any() read them directly.
 */
using GalnoLio.BlazorEssentials.Navigation;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    public class ActionButtonGroup : ComponentBase
    {
        [Parameter]
        public List<ActionButton> ActionButtons { get; set; }


        [Parameter]
        public string AriaLabel { get; set; }

        [Parameter]
        public string WrapperClass { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxButtonGroup>(0);
            // WrapperClass is appended after the fixed layout classes; when it is null the
            // concatenation just leaves a trailing space, e.g. "d-flex justify-content-center ".
            builder.AddAttribute(1, "CssClass", "d-flex justify-content-center " + WrapperClass);
            builder.AddAttribute(2, "AriaLabel", AriaLabel);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildButtons);
            builder.CloseComponent();
        }

        private void BuildButtons(RenderTreeBuilder builder)
        {
            foreach (var actionButton in ActionButtons)
            {
                if (actionButton.Children.Any())
                {
                    // Dropdowns made here leave Split unset, so its default of false applies and
                    // the toggle alone opens the menu.
                    builder.OpenComponent<ActionButtonDropdown>(4);
                    builder.AddAttribute(5, "ActionButton", actionButton);
                    builder.CloseComponent();
                    continue;
                }

                // Inside the loop the same sequence numbers repeat for each button and no key is
                // set, so Blazor matches buttons across renders by position.
                builder.OpenComponent<HxButton>(6);
                builder.AddAttribute(7, "TooltipWrapperCssClass", "d-flex flex-fill");
                builder.AddAttribute(8, "CssClass", actionButton.ButtonClass);
                builder.AddAttribute(9, "Tooltip", actionButton.Tooltip);
                builder.AddAttribute(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, actionButton.ActionMethod));
                builder.AddAttribute(11, "Enabled", !actionButton.IsDisabledFunc.Invoke());
                builder.AddAttribute(12, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenElement(13, "i");
                    content.AddAttribute(14, "class", actionButton.IconClass);
                    content.CloseElement();
                    content.AddContent(15, " ");
                    content.AddContent(16, actionButton.ButtonText);
                }));
                builder.CloseComponent();
            }
        }
    }
}
