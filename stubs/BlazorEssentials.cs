// Stand-in for the parts of the GalnoLio.BlazorEssentials package that src/ uses; the package
// itself cannot be had here. Written from its callers in src/ only.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace GalnoLio.BlazorEssentials
{
    /// <summary>
    /// The application's shared state; the navs inject it and the menu items take it as a
    /// cascading parameter.
    /// </summary>
    public class AppStateBase
    {
        /// <summary>
        /// The menu entry the user chose last.
        /// </summary>
        public Navigation.NavigationItem CurrentNavItem { get; set; }
    }

    /// <summary>
    /// Helpers for emitting HTML.
    /// </summary>
    public static class Html
    {
        /// <summary>
        /// Returns the given HTML as markup, so Blazor renders it instead of encoding it.
        /// </summary>
        public static MarkupString Raw(string html) => new(html);
    }
}

namespace GalnoLio.BlazorEssentials.Navigation
{
    /// <summary>
    /// A menu entry, with any sub-entries in <see cref="Children"/>.
    /// </summary>
    public class NavigationItem
    {
        public string Text { get; set; }

        public string Url { get; set; }

        public string Icon { get; set; }

        public List<NavigationItem> Children { get; set; } = new();
    }

    /// <summary>
    /// An action shown as a button; an action with <see cref="Children"/> is shown as a dropdown.
    /// </summary>
    public class ActionButton
    {
        public string AccessibilityText { get; set; }

        public Func<MouseEventArgs, Task> ActionMethod { get; set; }

        public string ButtonClass { get; set; }

        public string ButtonText { get; set; }

        public List<ActionButton> Children { get; set; } = new();

        public string IconClass { get; set; }

        public Func<bool> IsDisabledFunc { get; set; } = () => false;

        public string PopoverHeader { get; set; }

        /// <summary>
        /// The name of a Havit.Blazor.Components.Web.DropdownDirection member.
        /// </summary>
        public string PopoverPlacement { get; set; }

        public string Tooltip { get; set; }
    }
}
