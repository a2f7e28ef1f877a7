/*
 * Places the nav component in tab mode inside a "tabs-row" div, between the optional
 * BeforeTabsContent and AfterTabsContent. When TabContent is set, it then renders a "tab-content"
 * div with one pane per filtered item. Each pane's id "{Prefix}-{Id}" and its aria-labelledby
 * "{Prefix}-{Id}-tab" match the href, aria-controls and link id that the nav derives from the same
 * Prefix and Id. A nav click calls SetSelectedItem here, which stores the item and raises
 * SelectedItemChanged. A parent that passes SelectedItem without updating it from that event sets
 * the old value back on its next render.
 */
using GalnoLio.BlazorEssentials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace GalnoLio.Blazor.Common.Controls.Bootstrap
{
    public class BootstrapTabsForEasyAF<TItem> : ComponentBase, IDisposable where TItem : EasyAF.Core.IIdentifiable<Guid>, EasyAF.Core.IHumanReadable
    {
        [Inject]
        private AppStateBase appState { get; set; }

        [Parameter]
        public RenderFragment AfterTabsContent { get; set; }

        [Parameter]
        public RenderFragment BeforeTabsContent { get; set; }

        [Parameter]
        public IList<TItem> Items { get; set; }

        [Parameter]
        public EventCallback<IList<TItem>> ItemsChanged { get; set; }

        [Parameter]
        public Func<TItem, bool> ItemsFilter { get; set; } = new Func<TItem, bool>((c) => true);

        [Parameter]
        public string Prefix { get; set; }

        [Parameter]
        public TItem SelectedItem { get; set; }

        [Parameter]
        public EventCallback<TItem> SelectedItemChanged { get; set; }

        [Parameter]
        public RenderFragment<TItem> TabContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "tabs-row");
            builder.AddContent(3, BeforeTabsContent);
            builder.AddMarkupContent(4, "\n    ");
            builder.OpenComponent<BootstrapNavsForEasyAF<TItem>>(5);
            builder.AddAttribute(6, "IsForTabs", true);
            builder.AddAttribute(7, "Prefix", Prefix);
            // Items and ItemsFilter are passed through unchanged, so the links and the panes come
            // from the same filtered sequence and stay paired by Id.
            builder.AddAttribute(8, "Items", Items);
            builder.AddAttribute(9, "ItemsFilter", ItemsFilter);
            builder.AddAttribute(10, "SelectedItem", SelectedItem);
            // Sets the local SelectedItem and raises this component's own SelectedItemChanged.
            builder.AddAttribute(11, "SelectedItemChanged", EventCallback.Factory.Create<TItem>(this, SetSelectedItem));
            builder.CloseComponent();
            builder.AddMarkupContent(12, "\n    ");
            builder.AddContent(13, AfterTabsContent);
            builder.CloseElement();
            // Without TabContent, only the nav row is rendered.
            if (TabContent != null)
            {
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "tab-content");
                if (Items != null)
                {
                    foreach (var item in Items.Where(c => ItemsFilter(c)))
                    {
                        builder.OpenElement(17, "div");
                        // Bootstrap CSS shows only a tab-pane that has "active", so
                        // GetTabActiveClass decides which pane is visible.
                        builder.AddAttribute(18, "class", "tab-pane w-100 " + GetTabActiveClass(item));
                        builder.AddAttribute(19, "role", "tabpanel");
                        builder.AddAttribute(20, "aria-labelledby", GetTabId(item));
                        builder.AddAttribute(21, "id", $"{Prefix}-{item.Id}");
                        // Keys panes by Id so each pane's rendered content stays with its item
                        // when the list changes order.
                        builder.SetKey(item.Id);
                        // TabContent is a template that is invoked once per item, with that item
                        // as its context.
                        builder.AddContent(23, TabContent(item));
                        builder.CloseElement();
                    }
                }
                builder.CloseElement();
            }
        }

        public async Task SetSelectedItem(TItem selectedItem)
        {
            SelectedItem = selectedItem;
            await SelectedItemChanged.InvokeAsync(SelectedItem);
        }

        public string GetTabId(TItem item)
        {
            return $"{Prefix}-{item.Id}-tab";
        }

        /// <summary>
        /// For example, when SelectedItem's Id equals item.Id, the pane class becomes "tab-pane
        /// w-100 fade show active"; any other item gets "tab-pane w-100 ".
        /// </summary>
        public string GetTabActiveClass(TItem item)
        {
            if (IsTabActive(item) == false)
            {
                return "";
            }
            return "fade show active";
        }

        public bool IsTabActive(TItem item)
        {
            return SelectedItem?.Id == item?.Id;
        }

        protected override async Task OnInitializedAsync()
        {
            await Task.FromResult(0);
        }

        private void AppState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            StateHasChanged();
        }

        void IDisposable.Dispose()
        {
        }
    }
}
