/*
 * Renders a Metronic-styled select with one option per DataSource item. Each option's value and
 * text come from the compiled OptionValue and OptionText expressions. A change event's value
 * string is matched back to an item, which is stored in SelectedItem and reported through
 * SelectedItemChanged. Rendering and lookup both go through GetValue, so they compare the same
 * strings.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace GalnoLio.Blazor.Common.Controls.Metronic
{
    /// <summary>
    /// The shared Metronic-styled select: one option per item of DataSource, with the chosen item
    /// bound through SelectedItem and SelectedItemChanged.
    /// </summary>
    public abstract class BindableSelectBase<TSource> : ComponentBase
    {

        #region Parameters

        [Parameter]
        public List<TSource> DataSource { get; set; }

        [Parameter]
        public bool ShowFirstOption { get; set; }

        /// <summary>
        /// The text of the prompt option shown ahead of the items when ShowFirstOption is true.
        /// </summary>
        [Parameter]
        public string FirstOptionText { get; set; } = "Select one...";

        [Parameter]
        public Expression<Func<TSource, object>> OptionText { get; set; }

        [Parameter]
        public Expression<Func<TSource, object>> OptionValue { get; set; }

        [Parameter]
        public TSource SelectedItem { get; set; }

        [Parameter]
        public EventCallback<TSource> SelectedItemChanged { get; set; }

        #endregion

        #region Fields

        private Func<TSource, object> textFunc;
        private Func<TSource, object> valueFunc;

        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override void OnParametersSet()
        {
            // Both OptionText and OptionValue are required, because each is compiled here without
            // a null check. They are compiled again on every parameter update, so the delegates
            // follow the latest expressions.
            textFunc = OptionText.Compile();
            valueFunc = OptionValue.Compile();
        }

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "select");
            builder.AddAttribute(1, "class", "form-select form-select-solid");
            builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSelectionChanged));
            if (ShowFirstOption)
            {
                builder.OpenElement(3, "option");
                builder.AddAttribute(4, "value", "");
                builder.AddContent(5, FirstOptionText);
                builder.CloseElement();
            }
            if (DataSource != null)
            {
                // The selection is matched by value string, not by reference. With OptionValue c
                // => c.Id and a SelectedItem whose Id gives "7", the option with value "7" is
                // marked selected even if it holds another instance. With no selection no option
                // is marked, so the browser shows the first option.
                var hasSelection = SelectedItem != null;
                var selectedValue = hasSelection ? GetValue(SelectedItem) : null;
                foreach (var item in DataSource)
                {
                    var value = GetValue(item);
                    builder.OpenElement(6, "option");
                    builder.AddAttribute(7, "value", value);
                    // Items that share a value string are all marked selected, and the change
                    // handler then resolves that value to the first of them.
                    builder.AddAttribute(8, "selected", hasSelection && selectedValue == value);
                    builder.AddContent(9, textFunc(item));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }

        #endregion

        #region Methods

        private string GetValue(TSource item)
        {
            return valueFunc(item)?.ToString();
        }

        /// <summary>
        /// Finds the item whose value was chosen; the prompt option matches none and gives default.
        /// </summary>
        private Task OnSelectionChanged(ChangeEventArgs args)
        {
            var value = args.Value?.ToString();
            // A null DataSource gives default, just as a value that matches no item does.
            return UpdateSelection(DataSource == null ? default : DataSource.FirstOrDefault(c => GetValue(c) == value));
        }

        /// <summary>
        /// SelectedItem is set before the callback runs, so the component keeps the new item even
        /// when no parent binds SelectedItemChanged.
        /// </summary>
        internal async Task UpdateSelection(TSource item)
        {
            SelectedItem = item;
            await SelectedItemChanged.InvokeAsync(item);
        }

        #endregion

    }
}
