/*
 * Renders the same summary card as CardSummary, with its content in a flex-center column and a
 * visual above the heading. A non-blank ImageUrl gives an img with ImageAltText; otherwise a round
 * placeholder shows SymbolText. After that come Heading, Subheading and one tile per SummaryPoints
 * entry, value over key, and a click anywhere on the card calls ClickAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    public class CardSummaryWithImage : ComponentBase
    {
        [Parameter]
        public Action ClickAction { get; set; }


        [Parameter]
        public string Heading { get; set; }

        [Parameter]
        public string ImageAltText { get; set; }

        [Parameter]
        public string ImageUrl { get; set; }

        [Parameter]
        public string Subheading { get; set; }

        [Parameter]
        public string SymbolStyle { get; set; }

        [Parameter]
        public string SymbolText { get; set; }

        [Parameter]
        public Dictionary<string, string> SummaryPoints { get; set; } = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-6 col-xxl-4");

            builder.OpenElement(2, "div");
            // As in CardSummary, the pointer cursor appears only when a click handler is set.
            builder.AddAttribute(3, "class", "card " + (ClickAction != null ? "cursor-pointer" : ""));
            // With this component as the receiver, the card re-renders after ClickAction runs.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClickAction));

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card-body d-flex flex-center flex-column pt-12 p-9");

            // A whitespace-only ImageUrl counts as missing, so the symbol branch is taken. The two
            // branches use distinct sequence numbers (7–12 and 13–17), so switching between image
            // and symbol replaces the element rather than patching it.
            if (!string.IsNullOrWhiteSpace(ImageUrl))
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "symbol mb-5");
                builder.OpenElement(9, "img");
                builder.AddAttribute(10, "src", ImageUrl);
                builder.AddAttribute(11, "class", "mh-65");
                builder.AddAttribute(12, "alt", ImageAltText);
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "symbol symbol-65px symbol-circle mb-5");
                builder.OpenElement(15, "span");
                // SymbolStyle is appended after the default background class, e.g. "bg-primary"
                // yields "symbol-label fs-2x fw-bold bg-light-info bg-primary"; a null SymbolStyle
                // leaves a trailing space.
                builder.AddAttribute(16, "class", "symbol-label fs-2x fw-bold bg-light-info " + SymbolStyle);
                builder.AddContent(17, SymbolText);
                builder.CloseElement();
                builder.CloseElement();
            }

            // As in CardSummary, the heading anchor has no href, so a click on it bubbles to the
            // card's handler.
            builder.OpenElement(18, "a");
            builder.AddAttribute(19, "class", "fs-4 text-gray-800 text-hover-primary fw-bolder mb-0");
            builder.AddContent(20, Heading);
            builder.CloseElement();

            builder.AddMarkupContent(21, "\n\t\t\t");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "fw-bold text-gray-400 mb-6");
            builder.AddContent(24, Subheading);
            builder.CloseElement();

            // An empty SummaryPoints skips the tile row; null would make Any() throw, so callers
            // must pass a dictionary or leave the default.
            if (SummaryPoints.Any())
            {
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "d-flex flex-center flex-wrap");
                foreach (var point in SummaryPoints)
                {
                    // Tiles repeat sequence numbers 27–35 on each iteration without a key, so
                    // re-renders match them to entries by position in enumeration order.
                    builder.OpenElement(27, "div");
                    builder.AddAttribute(28, "class", "border border-gray-300 border-dashed rounded min-w-80px py-3 px-4 mx-2 mb-3");
                    builder.OpenElement(29, "div");
                    builder.AddAttribute(30, "class", "fs-6 fw-bolder text-gray-700");
                    builder.AddContent(31, point.Value);
                    builder.CloseElement();
                    builder.AddMarkupContent(32, "\n\t\t\t\t\t\t\t");
                    builder.OpenElement(33, "div");
                    builder.AddAttribute(34, "class", "fw-bold text-gray-400");
                    builder.AddContent(35, point.Key);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
