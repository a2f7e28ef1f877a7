/*
 * Renders a bound string as a labelled two-column text input row, building the label and the
 * shared id from the Expression lambda in the same way as the checkbox and select rows.
 * OnParametersSet must fill PropertyName, TypeName and IdString before BuildRenderTree reads them.
 * Unlike those rows, it binds on oninput, so each keystroke assigns CurrentValueAsString, updating
 * the bound value and notifying the edit context instead of waiting for a change event.
 */
using GalnoLio.BlazorEssentials;
using Humanizer;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Linq.Expressions;
using System.Text;

namespace GalnoLio.Blazor.Common.Controls.Metronic.Forms
{
    /// <summary>
    /// Input text control with custom styles that mimic Metronic.
    /// </summary>
    public class TextInputRow<TSource> : InputText
    {

        [Parameter]
        public Expression<Func<TSource, object>> Expression { get; set; }

        [Parameter]
        public string GroupCssClass { get; set; }

        [Parameter]
        public string LabelPrefix { get; set; }

        [Parameter]
        public bool ShowPrefix { get; set; } = true;

        private string PropertyName { get; set; }

        private string TypeName { get; set; }

        private string IdString { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row mb-8 " + GroupCssClass);
            builder.OpenElement(2, "label");
            builder.AddAttribute(3, "class", "col-xl-3 fs-6 fw-bold mt-2 mb-3");
            builder.AddAttribute(4, "for", IdString);
            if (ShowPrefix)
            {
                builder.OpenElement(5, "strong");
                // For example, with LabelPrefix empty and TSource named "CustomerAddress", the
                // prefix reads "Customer Address:".
                builder.AddContent(6, !string.IsNullOrWhiteSpace(LabelPrefix) ? LabelPrefix : TypeName.Humanize(LetterCasing.Title));
                builder.AddContent(7, ":");
                builder.CloseElement();
            }
            builder.AddContent(8, System.Text.RegularExpressions.Regex.Replace(PropertyName.Humanize(LetterCasing.Title), " Id$", ""));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\n\t");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-xl-9 fv-row");
            builder.OpenElement(12, "input");
            // Caller attributes are splatted before id, class, value and oninput, so those
            // explicit attributes replace caller attributes with the same names.
            builder.AddMultipleAttributes(13, AdditionalAttributes);
            builder.AddAttribute(14, "id", IdString);
            builder.AddAttribute(15, "class", "form-control form-control-solid " + CssClass);
            builder.AddAttribute(16, "value", CurrentValue);
            builder.AddAttribute(17, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, EventCallback.Factory.CreateBinder<string>(this, value => CurrentValueAsString = value, CurrentValueAsString)));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnParametersSet()
        {
            // A string member needs no conversion to object, so for x => x.Name the body is
            // already a MemberExpression; the Convert branch serves value-typed members.
            var memberExpression = Expression.Body as MemberExpression;
            if (memberExpression == null)
            {
                if (Expression.Body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
                {
                    memberExpression = unary.Operand as MemberExpression;
                }
            }

            var path = memberExpression.ToString();
            // For x => x.Name the path "x.Name" becomes "Name", and IdString becomes
            // "Customer.Name" when TSource is Customer.
            PropertyName = path.Substring(path.IndexOf('.') + 1);
            TypeName = typeof(TSource).Name;
            IdString = $"{TypeName}.{PropertyName}";
        }
    }
}
