/*
 * Renders an ActionButton that has child actions as a Bootstrap dropdown built from Havit
 * components. BuildRenderTree opens the button group and passes BuildDropdownContent in as its
 * content. That method adds the optional main button, the toggle and the menu, and the menu's own
 * content comes from BuildDropdownMenu. All three read the same ActionButton, so it must stay set
 * while the fragments render. Split decides whether the action runs from a separate button or the
 * toggle alone opens the menu.
 */
using GalnoLio.BlazorEssentials.Navigation;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    public class ActionButtonDropdown : ComponentBase
    {
        [Parameter]
        public ActionButton ActionButton { get; set; }

        [Parameter]
        public bool Split { get; set; }

        /// <summary>
        /// Parses the name case-sensitively, so text that matches a member name gives that member,
        /// while null, empty or unknown text gives default, the value zero. As with any
        /// Enum.TryParse, numeric text such as "1" also parses, even to a value with no named
        /// member.
        /// </summary>
        public DropdownDirection GetDirection(string direction)
        {
            return Enum.TryParse<DropdownDirection>(direction, out var result) ? result : default;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With no ActionButton nothing is rendered at all, not even an empty group.
            if (ActionButton is null)
            {
                return;
            }

            builder.OpenComponent<HxDropdownButtonGroup>(0);
            // PopoverPlacement doubles as the dropdown direction, so its text must use the enum's
            // member names to take effect.
            builder.AddAttribute(1, "Direction", GetDirection(ActionButton.PopoverPlacement));
            builder.AddAttribute(2, "Split", Split);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildDropdownContent);
            builder.CloseComponent();
        }

        private void BuildDropdownContent(RenderTreeBuilder builder)
        {
            if (Split)
            {
                builder.OpenComponent<HxButton>(4);
                builder.AddAttribute(5, "CssClass", ActionButton.ButtonClass);
                // Using this component as the receiver makes Blazor re-render it after
                // ActionMethod runs, so Enabled is read again from IsDisabledFunc.
                builder.AddAttribute(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ActionButton.ActionMethod));
                // IsDisabledFunc is called anew on every render, so the main button and the toggle
                // both follow its current result.
                builder.AddAttribute(7, "Enabled", !ActionButton.IsDisabledFunc.Invoke());
                builder.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenElement(9, "i");
                    content.AddAttribute(10, "class", ActionButton.IconClass);
                    content.CloseElement();
                    content.AddContent(11, " ");
                    content.AddContent(12, ActionButton.ButtonText);
                }));
                builder.CloseComponent();
            }

            builder.OpenComponent<HxDropdownToggleButton>(13);
            builder.AddAttribute(14, "CssClass", ActionButton.ButtonClass);
            builder.AddAttribute(15, "Enabled", !ActionButton.IsDisabledFunc.Invoke());
            builder.AddAttribute(16, "ChildContent", (RenderFragment)(content =>
            {
                // In split mode the toggle carries no visible label, only AccessibilityText for
                // screen readers, because the main button already shows the icon and text.
                if (Split)
                {
                    content.OpenElement(17, "span");
                    content.AddAttribute(18, "class", "visually-hidden");
                    content.AddContent(19, ActionButton.AccessibilityText);
                    content.CloseElement();
                    return;
                }

                // Without split, the toggle itself shows the icon and text, with no space between
                // them, unlike the split main button and the menu items.
                content.OpenElement(20, "i");
                content.AddAttribute(21, "class", ActionButton.IconClass);
                content.CloseElement();
                content.AddContent(22, ActionButton.ButtonText);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(23, "\n        ");
            builder.OpenComponent<HxDropdownMenu>(24);
            builder.AddAttribute(25, "CssClass", "dropdown-menu-dark");
            builder.AddAttribute(26, "ChildContent", (RenderFragment)BuildDropdownMenu);
            builder.CloseComponent();
        }

        private void BuildDropdownMenu(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxDropdownHeader>(27);
            builder.AddAttribute(28, "ChildContent", (RenderFragment)(header => header.AddContent(29, ActionButton.PopoverHeader)));
            builder.CloseComponent();

            foreach (var childAction in ActionButton.Children)
            {
                // A child whose ButtonText is exactly "DIVIDER" (case-sensitive) becomes a
                // separator line, and its other members are not read.
                if (childAction.ButtonText == "DIVIDER")
                {
                    builder.OpenComponent<HxDropdownDivider>(30);
                    builder.CloseComponent();
                    continue;
                }

                builder.OpenComponent<HxDropdownItem>(31);
                // Each item binds its own childAction, captured per loop iteration, so clicking it
                // runs that child's ActionMethod and this component re-renders afterwards.
                builder.AddAttribute(32, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, childAction.ActionMethod));
                builder.AddAttribute(33, "Enabled", !childAction.IsDisabledFunc.Invoke());
                builder.AddAttribute(34, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenElement(35, "i");
                    item.AddAttribute(36, "class", childAction.IconClass);
                    item.CloseElement();
                    item.AddContent(37, " ");
                    item.AddContent(38, childAction.ButtonText);
                }));
                builder.CloseComponent();
            }
        }
    }
}
