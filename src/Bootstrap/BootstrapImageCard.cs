using GalnoLio.BlazorEssentials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;

namespace GalnoLio.Blazor.Common.Controls.Bootstrap
{
    /// <summary>
    /// A component for building a basic Bootstrap Image Card, with a header, imgae URL, and options for additional content.
    /// </summary>
    /// <seealso cref="ComponentBase" />
    public class BootstrapImageCard : ComponentBase
    {

        #region Parameters

        /// <summary>
        /// A delegate action to handle when the card is clicked.
        /// </summary>
        [Parameter]
        public Action ClickAction { get; set; }

        /// <summary>
        /// Any HTML that should be places in the `Card Body` section, beneath the `Image` and above the `Footer`.
        /// </summary>
        [Parameter]
        public string Description { get; set; }

        /// <summary>
        /// A correctly formatted class string for the `card-footer` Bootstrap CSS.
        /// </summary>
        [Parameter]
        public string FooterClass { get; set; }

        /// <summary>
        /// Any HTML that needs to be placed in the `Footer` section.
        /// </summary>
        [Parameter]
        public RenderFragment FooterContent { get; set; }

        /// <summary>
        /// If the card uses an icon rather than a full image, supply the CSS classes here (there's no `Image URL` in this case).
        /// </summary>
        [Parameter]
        public string IconClass { get; set; }

        /// <summary>
        /// The specific class string applied to the image element for Bootstrap styling.
        /// </summary>
        [Parameter]
        public string ImageClass { get; set; }

        /// <summary>
        /// A Span element that can be added on top of the image (i.e. in the top right corner).
        /// </summary>
        [Parameter]
        public string ImageSpan { get; set; }

        /// <summary>
        /// Any custom styles to apply to the DIV wrapping the image.
        /// </summary>
        [Parameter]
        public string ImageWrapperStyle { get; set; }

        /// <summary>
        /// A URL to an external image file that will be placed at the top of the card.
        /// </summary>
        [Parameter]
        public string ImageUrl { get; set; }

        /// <summary>
        /// The title text for the `Card Body` element.
        /// </summary>
        [Parameter]
        public string Title { get; set; }

        #endregion

        /// <inheritdoc />
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            // The outer col div lets cards sit in a Bootstrap row grid, and h-100 stretches each
            // card to the row's height.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card h-100");
            // The whole card receives clicks. ClickAction is wrapped in an EventCallback bound to
            // this component, so the component re-renders after the action runs.
            builder.AddAttribute(4, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ClickAction));
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card-img-top d-flex justify-content-center align-items-center");
            builder.AddAttribute(7, "style", ImageWrapperStyle);
            // Icon, image and span are checked independently: setting both IconClass and ImageUrl
            // renders both. Whitespace-only values count as absent.
            if (!string.IsNullOrWhiteSpace(IconClass))
            {
                builder.OpenElement(8, "i");
                builder.AddAttribute(9, "class", IconClass);
                builder.CloseElement();
            }
            if (!string.IsNullOrWhiteSpace(ImageUrl))
            {
                builder.OpenElement(10, "img");
                builder.AddAttribute(11, "class", ImageClass);
                builder.AddAttribute(12, "src", ImageUrl);
                builder.CloseElement();
            }
            if (!string.IsNullOrWhiteSpace(ImageSpan))
            {
                builder.OpenElement(13, "span");
                builder.AddAttribute(14, "class", "category");
                builder.AddContent(15, ImageSpan);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(16, "\n        ");
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "card-body");
            builder.OpenElement(19, "h5");
            builder.AddAttribute(20, "class", "card-title");
            builder.OpenElement(21, "strong");
            // Title is always rendered, so a null Title leaves an empty heading.
            builder.AddContent(22, Title);
            builder.CloseElement();
            builder.CloseElement();
            if (!string.IsNullOrWhiteSpace(Description))
            {
                builder.OpenElement(23, "p");
                builder.AddAttribute(24, "class", "card-text");
                // Description goes through Html.Raw instead of being added as plain text, so the
                // string is meant to carry markup.
                builder.AddContent(25, Html.Raw(Description));
                builder.CloseElement();
            }
            builder.CloseElement();
            // The footer div is left out entirely when FooterContent is null, so FooterClass on
            // its own renders nothing.
            if (FooterContent != null)
            {
                builder.OpenElement(26, "div");
                // FooterClass is appended after a space, and a null value leaves just "card-footer
                // ".
                builder.AddAttribute(27, "class", "card-footer " + FooterClass);
                builder.AddContent(28, FooterContent);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }


    }

}
