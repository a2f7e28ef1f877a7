/*
 * Renders a bound bool as a two-column form row, with a label on the left and a checkbox inside a
 * "form-check" wrapper on the right. OnParametersSet reads the member path from the Expression
 * lambda to fill PropertyName, TypeName and IdString. BuildRenderTree uses these for the label
 * text and the matching id and for attributes, so OnParametersSet must run before rendering.
 * Changes are written through CurrentValue, so InputCheckbox's binding and edit-context
 * notification apply.
 */
using GalnoLio.BlazorEssentials;
using Humanizer;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq.Expressions;
using System.Text;

namespace GalnoLio.Blazor.Common.Controls.Metronic.Forms
{
    /// <summary>
    /// Input checkbox control with custom styles that mimic Metronic.
    /// </summary>
    public class CheckboxInputRow<TSource> : InputCheckbox
    {

        [Parameter]
        public Expression<Func<TSource, object>> Expression { get; set; }

        [Parameter]
        public string GroupCssClass { get; set; }

        /// <summary>
        /// Indicates if an inline element should be used in place of a block element.
        /// Not yet implemented.
        /// </summary>
        [Parameter]
        public bool IsInline { get; set; }

        [Parameter]
        public string LabelPrefix { get; set; }

        [Parameter]
        public bool ShowPrefix { get; set; } = true;

        [Parameter]
        public string WrapperCssClass { get; set; }

        private string PropertyName { get; set; }

        private string TypeName { get; set; }

        private string IdString { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row " + GroupCssClass);
            builder.OpenElement(2, "label");
            builder.AddAttribute(3, "class", "col-xl-3 fs-6 fw-bold mt-2 mb-3");
            builder.AddAttribute(4, "for", IdString);
            if (ShowPrefix)
            {
                builder.OpenElement(5, "strong");
                // Without a LabelPrefix, the TSource name is humanized; for example, "OrderLine"
                // becomes "Order Line".
                builder.AddContent(6, !string.IsNullOrWhiteSpace(LabelPrefix) ? LabelPrefix : TypeName.Humanize(LetterCasing.Title));
                builder.AddContent(7, ":");
                builder.CloseElement();
            }
            // A trailing " Id" is dropped, so a property named "CustomerId" humanizes to "Customer
            // Id" and is shown as "Customer".
            builder.AddContent(8, System.Text.RegularExpressions.Regex.Replace(PropertyName.Humanize(LetterCasing.Title), " Id$", ""));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\n\n\t");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-xl-9 fv-row");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "form-check form-check-custom form-check-solid " + WrapperCssClass);
            builder.OpenElement(14, "input");
            // Caller attributes are splatted first, so the explicit id, type, class and checked
            // attributes below replace any caller attributes with the same name.
            builder.AddMultipleAttributes(15, AdditionalAttributes);
            builder.AddAttribute(16, "id", IdString);
            builder.AddAttribute(17, "type", "checkbox");
            builder.AddAttribute(18, "class", "form-check-input mt-5 " + CssClass);
            builder.AddAttribute(19, "checked", CurrentValue);
            // The binder converts the change event's value to bool and assigns it to CurrentValue.
            builder.AddAttribute(20, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, EventCallback.Factory.CreateBinder<bool>(this, value => CurrentValue = value, CurrentValue)));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnParametersSet()
        {
            // Expression is typed to return object, so a bool member such as x => x.IsActive
            // arrives wrapped in a Convert node that has to be removed; Expression must be a
            // member access, possibly converted, or memberExpression stays null.
            var memberExpression = Expression.Body as MemberExpression;
            if (memberExpression == null)
            {
                if (Expression.Body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
                {
                    memberExpression = unary.Operand as MemberExpression;
                }
            }

            // For x => x.IsActive the path is "x.IsActive"; cutting after the first '.' drops the
            // parameter name, while a nested path keeps its inner dots, as in "Address.IsPrimary".
            var path = memberExpression.ToString();
            PropertyName = path.Substring(path.IndexOf('.') + 1);
            TypeName = typeof(TSource).Name;
            IdString = $"{TypeName}.{PropertyName}";
        }

    }
}
