using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using System.Linq.Expressions;
using GalnoLio.BlazorEssentials.Navigation;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    /// <summary>
    /// A select list with a header and an optional action, built on the shared bindable select
    /// base.
    /// </summary>
    public class AsideSelect<TSource> : BindableSelectBase<TSource>
    {


        [Parameter]
        public string HeaderText { get; set; }

        [Parameter]
        public ActionButton Action { get; set; }


        /// <summary>
        /// The after-render hook currently does nothing.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            await Task.CompletedTask;
        }

        [Inject]
        private IJSRuntime JS { get; set; }
    }
}
