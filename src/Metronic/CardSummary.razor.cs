/*
 * Renders a summary card in a responsive grid column, with Heading and Subheading at the top.
 * Below them comes one dashed tile per SummaryPoints entry, showing its value above its key.
 * Clicking anywhere on the card invokes ClickAction through an EventCallback bound to this
 * component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    public class CardSummary : ComponentBase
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
            // The pointer cursor class is added only when ClickAction is set; without it the class
            // reads "card " with a trailing space.
            builder.AddAttribute(3, "class", "card " + (ClickAction != null ? "cursor-pointer" : ""));
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClickAction));

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card-body d-flex flex-start flex-column pt-12 p-9");

            // The heading sits in an anchor without href, so it gets link styling but navigates
            // nowhere, and clicks on it bubble to the card's handler.
            builder.OpenElement(7, "a");
            builder.AddAttribute(8, "class", "fs-4 text-gray-800 text-hover-primary fw-bolder mb-0");
            builder.AddContent(9, Heading);
            builder.CloseElement();

            builder.AddMarkupContent(10, "\n\t\t\t");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "fw-bold text-gray-400 mb-6");
            builder.AddContent(13, Subheading);
            builder.CloseElement();

            // SummaryPoints defaults to an empty dictionary, and with no entries the tile row is
            // omitted; a caller passing null instead would make Any() throw.
            if (SummaryPoints.Any())
            {
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "d-flex flex-center flex-wrap");
                // Each tile shows Value in bold above Key as its label: an entry ("Open", "7")
                // renders "7" over "Open". The order follows the dictionary's enumeration, and the
                // repeated sequence numbers with no key make updates match tiles by position.
                foreach (var point in SummaryPoints)
                {
                    builder.OpenElement(16, "div");
                    builder.AddAttribute(17, "class", "border border-gray-300 border-dashed rounded min-w-80px py-3 px-4 mx-2 mb-3");
                    builder.OpenElement(18, "div");
                    builder.AddAttribute(19, "class", "fs-6 fw-bolder text-gray-700");
                    builder.AddContent(20, point.Value);
                    builder.CloseElement();
                    builder.AddMarkupContent(21, "\n\t\t\t\t\t\t\t");
                    builder.OpenElement(22, "div");
                    builder.AddAttribute(23, "class", "fw-bold text-gray-400");
                    builder.AddContent(24, point.Key);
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
