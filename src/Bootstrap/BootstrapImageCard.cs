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
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "col");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "card h-100");
            __builder.AddAttribute(4, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ClickAction));
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "card-img-top d-flex justify-content-center align-items-center");
            __builder.AddAttribute(7, "style", ImageWrapperStyle);
            if (!string.IsNullOrWhiteSpace(IconClass))
            {
                __builder.OpenElement(8, "i");
                __builder.AddAttribute(9, "class", IconClass);
                __builder.CloseElement();
            }
            if (!string.IsNullOrWhiteSpace(ImageUrl))
            {
                __builder.OpenElement(10, "img");
                __builder.AddAttribute(11, "class", ImageClass);
                __builder.AddAttribute(12, "src", ImageUrl);
                __builder.CloseElement();
            }
            if (!string.IsNullOrWhiteSpace(ImageSpan))
            {
                __builder.OpenElement(13, "span");
                __builder.AddAttribute(14, "class", "category");
                __builder.AddContent(15, ImageSpan);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.AddMarkupContent(16, "\n        ");
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "card-body");
            __builder.OpenElement(19, "h5");
            __builder.AddAttribute(20, "class", "card-title");
            __builder.OpenElement(21, "strong");
            __builder.AddContent(22, Title);
            __builder.CloseElement();
            __builder.CloseElement();
            if (!string.IsNullOrWhiteSpace(Description))
            {
                __builder.OpenElement(23, "p");
                __builder.AddAttribute(24, "class", "card-text");
                __builder.AddContent(25, Html.Raw(Description));
                __builder.CloseElement();
            }
            __builder.CloseElement();
            if (FooterContent != null)
            {
                __builder.OpenElement(26, "div");
                __builder.AddAttribute(27, "class", "card-footer " + FooterClass);
                __builder.AddContent(28, FooterContent);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }


    }

}
