/*
 * Renders a Bootstrap "nav nav-pills" list with one link per item that passes ItemsFilter, and
 * marks as active the link whose Id equals SelectedItem's Id. A click runs SetSelectedItem, which
 * stores the item and raises SelectedItemChanged so a parent can bind the selection. When
 * IsForTabs is true, the Get* helpers add tab roles, ids and hrefs built from Prefix and the item
 * Id, so each link targets a pane with id "{Prefix}-{Id}". Otherwise they return null, which drops
 * the attribute, or "#". A null Items renders an empty list.
 */
using GalnoLio.BlazorEssentials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace GalnoLio.Blazor.Common.Controls.Bootstrap
{
    public class BootstrapNavsForEasyAF<TItem> : ComponentBase, IDisposable where TItem : EasyAF.Core.IIdentifiable<Guid>, EasyAF.Core.IHumanReadable
    {
        [Inject]
        private AppStateBase appState { get; set; }

        [Parameter]
        public bool IsForTabs { get; set; }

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

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "tabs-row");
            builder.OpenElement(2, "ul");
            builder.AddAttribute(3, "class", "nav nav-pills");
            builder.AddAttribute(4, "id", GetListId());
            builder.AddAttribute(5, "role", GetListRole());
            if (Items != null)
            {
                // The filter is applied on every render, so the default ItemsFilter, which returns
                // true, shows all items, and a parent can hide items without changing the list.
                foreach (var item in Items.Where(c => ItemsFilter(c)))
                {
                    builder.OpenElement(6, "li");
                    builder.AddAttribute(7, "class", "nav-item");
                    // Keys each li by Id so Blazor keeps element identity when items are
                    // reordered; Blazor rejects duplicate keys among siblings, so the filtered
                    // items need distinct Ids.
                    builder.SetKey(item.Id);
                    builder.OpenElement(8, "a");
                    builder.AddAttribute(9, "class", "nav-link " + (IsLinkActive(item) ? "active" : ""));
                    builder.AddAttribute(10, "data-toggle", GetLinkRole());
                    builder.AddAttribute(11, "role", GetLinkRole());
                    builder.AddAttribute(12, "id", GetLinkId(item));
                    builder.AddAttribute(13, "href", GetLink(item));
                    builder.AddAttribute(14, "aria-controls", GetAriaControls(item));
                    // For a bool value Blazor omits the attribute when it is false, so only the
                    // active link carries aria-selected.
                    builder.AddAttribute(15, "aria-selected", IsLinkActive(item));
                    // The foreach variable is captured fresh for each iteration, so each handler
                    // selects its own item; using this as receiver re-renders this component after
                    // the handler.
                    builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetSelectedItem(item)));
                    // Stops the browser from following the href, which leaves selection to the C#
                    // handler.
                    builder.AddEventPreventDefaultAttribute(17, "onclick", true);
                    builder.AddContent(18, item.DisplayName);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The local copy is updated before notifying, so the re-render after the click already
        /// shows the new active link even if the parent does not pass the value back.
        /// </summary>
        public async Task SetSelectedItem(TItem selectedItem)
        {
            SelectedItem = selectedItem;
            await SelectedItemChanged.InvokeAsync(SelectedItem);
        }

        private string GetAriaControls(TItem item)
        {
            if (IsForTabs == false)
            {
                return null;
            }
            if (item is null)
            {
                return null;
            }
            // The pane's id, which the href points at too.
            return $"{Prefix}-{item.Id}";
        }

        private string GetLink(TItem item)
        {
            if (IsForTabs == false)
            {
                return "#";
            }
            // With Prefix "orders" this yields "#orders-{Id}", which is the text GetAriaControls
            // returns, with a leading '#'.
            return $"#{Prefix}-{item.Id}";
        }

        private string GetLinkId(TItem item)
        {
            if (IsForTabs == false)
            {
                return null;
            }
            return $"{Prefix}-{item.Id}-tab";
        }

        private string GetLinkRole()
        {
            if (IsForTabs == false)
            {
                return null;
            }
            return "tab";
        }

        private string GetListId()
        {
            if (IsForTabs == false)
            {
                return null;
            }
            return $"{Prefix}Tabs";
        }

        private string GetListRole()
        {
            if (IsForTabs == false)
            {
                return null;
            }
            return "tablist";
        }

        private bool IsLinkActive(TItem item)
        {
            // Compares Ids, not references, so a different instance with the same Id still counts
            // as selected; when SelectedItem is null the left side is null and no non-null item
            // matches.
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
