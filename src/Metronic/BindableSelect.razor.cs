/*
 * Makes BindableSelectBase usable as a concrete generic component without adding markup of its
 * own; its after-render hook finishes at once without further work.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using System.Linq.Expressions;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    public class BindableSelect<TSource> : BindableSelectBase<TSource>
    {
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            await Task.CompletedTask;
        }

        [Inject]
        private IJSRuntime JS { get; set; }
    }
}
