/*
 * Renders one sidebar menu entry from NavigationItem, in two shapes. With no Url it draws a plain
 * span that works as a group heading, with an arrow when the item has children. With a Url it
 * wraps a NavLink that navigates, marks itself active on an exact match and writes the clicked
 * item into the cascaded AppState. Style picks bullet or icon markup for both shapes through the
 * two class helpers.
 */
using System;
using System.Linq;
using GalnoLio.BlazorEssentials;
using GalnoLio.BlazorEssentials.Navigation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    public class MenuItem : ComponentBase
    {
        /// <summary>
        /// Bullet renders an empty dot span; Icon nests an i element carrying NavigationItem.Icon
        /// inside the icon span.
        /// </summary>
        public enum MenuLinkStyle
        {
            Icon,
            Bullet
        }

        /// <summary>
        /// Must be cascaded from an ancestor when Url is set, since the click handler writes
        /// CurrentNavItem on it.
        /// </summary>
        [CascadingParameter]
        public AppStateBase AppState { get; set; }

        /// <summary>
        /// Required: both branches read NavigationItem without a null check.
        /// </summary>
        [Parameter]
        public NavigationItem NavigationItem { get; set; }

        [Parameter]
        public MenuLinkStyle Style { get; set; }

        private string GetWrapperClass()
        {
            return Style == MenuLinkStyle.Bullet ? "menu-bullet" : "menu-icon";
        }

        private string GetIconClass()
        {
            return Style == MenuLinkStyle.Bullet ? "bullet bullet-dot" : "svg-icon svg-icon-2";
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null Url means the entry is not a link; an empty string is still treated as a link
            // and rendered through NavLink.
            if (NavigationItem.Url == null)
            {
                builder.OpenElement(0, "span");
                builder.AddAttribute(1, "class", "menu-link");
                builder.OpenElement(2, "span");
                builder.AddAttribute(3, "class", GetWrapperClass());
                builder.OpenElement(4, "span");
                builder.AddAttribute(5, "class", GetIconClass());
                if (Style == MenuLinkStyle.Icon)
                {
                    builder.OpenElement(6, "i");
                    builder.AddAttribute(7, "class", NavigationItem.Icon);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(8, "\n        ");
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "menu-title");
                builder.AddContent(11, NavigationItem.Text);
                builder.CloseElement();
                // The arrow shows that the entry has children; null Children counts as none.
                if (NavigationItem.Children != null && NavigationItem.Children.Any())
                {
                    builder.AddMarkupContent(12, "<span class=\"menu-arrow\"></span>");
                }
                builder.CloseElement();
                return;
            }

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "menu-item");
            // NavLink passes class, href and onclick through to its anchor and appends its active
            // class to menu-link when the current URL matches.
            builder.OpenComponent<NavLink>(15);
            builder.AddAttribute(16, "class", "menu-link");
            builder.AddAttribute(17, "href", NavigationItem.Url);
            // The handler runs on click alongside the navigation and records this item as current;
            // the receiver this makes MenuItem re-render afterwards.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() =>
            {
                AppState.CurrentNavItem = NavigationItem;
            })));
            // NavLinkMatch.All marks the link active only when the whole URL matches, so a parent
            // path does not stay highlighted on its child pages.
            builder.AddAttribute(19, "Match", NavLinkMatch.All);
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(link =>
            {
                link.OpenElement(21, "span");
                link.AddAttribute(22, "class", GetWrapperClass());
                link.OpenElement(23, "span");
                link.AddAttribute(24, "class", GetIconClass());
                if (Style == MenuLinkStyle.Icon)
                {
                    link.OpenElement(25, "i");
                    link.AddAttribute(26, "class", NavigationItem.Icon);
                    link.CloseElement();
                }
                link.CloseElement();
                link.CloseElement();
                link.AddMarkupContent(27, "\n            ");
                link.OpenElement(28, "span");
                link.AddAttribute(29, "class", "menu-title");
                link.AddContent(30, NavigationItem.Text);
                link.CloseElement();
                if (NavigationItem.Children != null && NavigationItem.Children.Any())
                {
                    link.AddMarkupContent(31, "<span class=\"menu-arrow\"></span>");
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
