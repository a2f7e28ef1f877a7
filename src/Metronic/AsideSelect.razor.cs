/*
 * Extends BindableSelectBase by rendering a header row ahead of whatever the base renders. The row
 * holds HeaderText and, if Action is set, a one-button ActionButtonGroup, so an Action with
 * children still appears as a dropdown.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using System.Linq.Expressions;
using GalnoLio.BlazorEssentials.Navigation;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    public class AsideSelect<TSource> : BindableSelectBase<TSource>
    {


        [Parameter]
        public string HeaderText { get; set; }

        [Parameter]
        public ActionButton Action { get; set; }

        /// <summary>
        /// Renders HeaderText and, when Action is set, its button above the base's select.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-stack mb-3");
            builder.OpenElement(2, "h3");
            builder.AddAttribute(3, "class", "fs-6 fw-bolder text-gray-800 m-0");
            builder.AddContent(4, HeaderText);
            builder.CloseElement();
            if (Action != null)
            {
                builder.OpenComponent<ActionButtonGroup>(5);
                // A new single-item list is built on each render, so the group always receives a
                // fresh parameter value and re-renders along with this component.
                builder.AddAttribute(6, "ActionButtons", new List<ActionButton> { Action });
                builder.CloseComponent();
            }
            builder.CloseElement();
            // The region gives the base output its own sequence-number space, so its numbers
            // cannot clash with the 0–6 used here.
            builder.OpenRegion(7);
            base.BuildRenderTree(builder);
            builder.CloseRegion();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            await Task.CompletedTask;
        }

        [Inject]
        private IJSRuntime JS { get; set; }
    }
}
