/*
 * Renders a section title row: the Heading, an optional muted Subheading inside the same h2, and a
 * right-hand slot for caller-supplied ActionContent such as buttons.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    public class CardSectionHeader : ComponentBase
    {
        [Parameter]
        public RenderFragment ActionContent { get; set; }

        [Parameter]
        public string Heading { get; set; }

        [Parameter]
        public string Subheading { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-wrap flex-stack my-5");

            builder.OpenElement(2, "h2");
            builder.AddAttribute(3, "class", "fs-2 fw-bold my-2");
            builder.AddContent(4, Heading);
            // A null, empty or whitespace-only Subheading is left out entirely rather than
            // producing an empty span.
            if (!string.IsNullOrWhiteSpace(Subheading))
            {
                builder.OpenElement(5, "span");
                builder.AddAttribute(6, "class", "fs-6 text-gray-400 ms-1");
                builder.AddContent(7, Subheading);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.AddMarkupContent(8, "\n\t");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex flex-wrap my-1");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "m-0");
            // When ActionContent is null the inner div still renders, just empty, so the layout
            // keeps its right-hand block.
            builder.AddContent(13, ActionContent);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
