/*
 * Renders a select as the same labelled two-column row, with ChildContent as its options and
 * select2 data attributes on the element. OnParametersSet derives PropertyName, TypeName and
 * IdString from the Expression lambda for the label and the id. On change, the selected text goes
 * to CurrentValueAsString, which InputSelect hands to the overridden TryParseValueFromString. That
 * parser accepts string, Guid and enum types, including the nullable Guid and enum forms. It turns
 * unparsable text into a field validation message and throws for any other TValue.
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
    /// Input select control with custom styles that mimic Metronic.
    /// </summary>
    public class SelectInputRow<TSource, TValue> : InputSelect<TValue>
    {
        [Parameter]
        public Expression<Func<TSource, object>> Expression { get; set; }

        [Parameter]
        public string GroupCssClass { get; set; }

        [Parameter]
        public string LabelPrefix { get; set; }

        [Parameter]
        public string Placeholder { get; set; }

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
                builder.AddContent(6, !string.IsNullOrWhiteSpace(LabelPrefix) ? LabelPrefix : TypeName.Humanize(LetterCasing.Title));
                builder.AddContent(7, ":");
                builder.CloseElement();
            }
            builder.AddContent(8, System.Text.RegularExpressions.Regex.Replace(PropertyName.Humanize(LetterCasing.Title), " Id$", ""));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\n\t");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-xl-9 fv-row");
            builder.OpenElement(12, "select");
            // Caller attributes come first, so the id, class, value and onchange set below replace
            // any caller attributes with the same names.
            builder.AddMultipleAttributes(13, AdditionalAttributes);
            builder.AddAttribute(14, "id", IdString);
            builder.AddAttribute(15, "class", "form-select form-select-solid " + CssClass);
            builder.AddAttribute(16, "value", CurrentValue);
            builder.AddAttribute(17, "data-control", "select2");
            builder.AddAttribute(18, "data-placeholder", Placeholder);
            // Binding goes through the string form, so every change passes through
            // TryParseValueFromString; on failure InputBase records the message for the field
            // instead of changing the value.
            builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, EventCallback.Factory.CreateBinder<string>(this, value => CurrentValueAsString = value, CurrentValueAsString)));
            builder.AddContent(20, ChildContent);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnParametersSet()
        {
            // Same member-path logic as in the other input rows: a value-typed member is unwrapped
            // from its Convert node, and the parameter name before the first '.' is then cut off.
            var memberExpression = Expression.Body as MemberExpression;
            if (memberExpression == null)
            {
                if (Expression.Body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
                {
                    memberExpression = unary.Operand as MemberExpression;
                }
            }

            var path = memberExpression.ToString();
            PropertyName = path.Substring(path.IndexOf('.') + 1);
            TypeName = typeof(TSource).Name;
            IdString = $"{TypeName}.{PropertyName}";
        }

        /// <summary>
        /// Null unless TValue is a Nullable&lt;T&gt;; for Guid? it is Guid, which lets the Guid and
        /// enum branches also cover the nullable types.
        /// </summary>
        readonly Type _nullableUnderlyingType = Nullable.GetUnderlyingType(typeof(TValue));


        protected override bool TryParseValueFromString(string value, out TValue result, out string validationErrorMessage)
        {
            // Strings pass through as given, empty strings included, and never fail.
            if (typeof(TValue) == typeof(string))
            {
                result = (TValue)(object)value;
                validationErrorMessage = null;
                return true;
            }
            else if (typeof(TValue) == typeof(Guid) || _nullableUnderlyingType == typeof(Guid))
            {
                // Empty or malformed input becomes a field validation message, as for enums.
                if (Guid.TryParse(value, out var parsedGuid))
                {
                    // The double cast through object also works for Guid?, since a boxed Guid can
                    // be unboxed into a Nullable<Guid>.
                    result = (TValue)(object)parsedGuid;
                    validationErrorMessage = null;
                    return true;
                }
                result = default;
                // FieldIdentifier comes from the bound ValueExpression, not from Expression, so
                // the message names the bound member, for example "The Status field is not valid."
                validationErrorMessage = $"The {FieldIdentifier.FieldName} field is not valid.";
                return false;
            }
            else if (typeof(TValue).IsEnum || (_nullableUnderlyingType != null && _nullableUnderlyingType.IsEnum))
            {
                if (BindConverter.TryConvertTo<TValue>(value, System.Globalization.CultureInfo.CurrentCulture, out var parsedValue))
                {
                    result = parsedValue;
                    validationErrorMessage = null;
                    return true;
                }
                else
                {
                    result = default;
                    validationErrorMessage = $"The {FieldIdentifier.FieldName} field is not valid.";
                    return false;
                }
            }

            // Reached for any other TValue, such as int, as soon as a value is parsed.
            throw new InvalidOperationException($"{GetType()} does not support the type '{typeof(TValue)}'.");
        }
    }
}
