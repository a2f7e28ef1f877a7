/*
 * Renders a Bootstrap form group with a label and a select element bound to one property of
 * TSource, with the options supplied by the caller as ChildContent. OnParametersSet derives
 * PropertyName, TypeName and IdString from the Expression lambda, and BuildRenderTree uses them
 * for the label text and the shared id/for pair. A chosen option is written through
 * CurrentValueAsString, which routes it to TryParseValueFromString. That override accepts string,
 * Guid and enum values, nullable or not, and throws for any other TValue.
 */
using Humanizer;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.Linq.Expressions;
using static Humanizer.StringHumanizeExtensions;

namespace GalnoLio.Blazor.Common.Controls.Bootstrap
{
    /// <summary>
    /// Bootstrap's wrapping component for <see cref="InputSelect{TValue}"/> 
    /// </summary>
    public class BootstrapFormGroupSelect<TSource, TValue> : InputSelect<TValue>
    {

        #region Parameters

        [Parameter]
        public Expression<Func<TSource, object>> Expression { get; set; }

        [Parameter]
        public string GroupCssClass { get; set; }

        /// <summary>
        /// If you're looking for a way to enhance the `Label` element on your select (and possibly highlight a child property, for example) this parameter allows you to inject your own preface text, which will be placed right before the normal Label text.
        /// </summary>
        [Parameter]
        public string LabelPrefix { get; set; }

        /// <summary>
        /// When false, the bold type-name or LabelPrefix part of the label is left out and only the
        /// humanized property name is shown.
        /// </summary>
        [Parameter]
        public bool ShowPrefix { get; set; } = true;

        #endregion

        #region Internal Variables

        private string PropertyName { get; set; }

        private string TypeName { get; set; }

        private string IdString { get; set; }

        /// <summary>
        /// Null when TValue is not Nullable&lt;T&gt;. For Guid? it holds Guid, which lets the parse
        /// checks below treat nullable and plain types alike.
        /// </summary>
        private readonly Type _nullableUnderlyingType = Nullable.GetUnderlyingType(typeof(TValue));

        #endregion

        #region Lifecycle Overrides

        /// <inheritdoc />
        protected override void OnParametersSet()
        {
            var memberExpression = Expression.Body as MemberExpression;
            if (memberExpression == null)
            {
                var ue = Expression.Body as UnaryExpression;
                if (ue != null && ue.NodeType == ExpressionType.Convert)
                {
                    memberExpression = ue.Operand as MemberExpression;
                }
            }
            var path = memberExpression.ToString();
            // Keeps everything after the first dot: for x => x.StatusId the path "x.StatusId"
            // becomes "StatusId", and with a TSource named Order the id is "Order.StatusId".
            PropertyName = path.Substring(path.IndexOf('.') + 1);
            TypeName = typeof(TSource).Name;
            IdString = $"{TypeName}.{PropertyName}";
        }

        #endregion

        #region Control Overrides

        /// <inheritdoc />
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", $"form-group {GroupCssClass}");
            builder.OpenElement(2, "label");
            builder.AddAttribute(3, "for", IdString);

            if (ShowPrefix)
            {
                builder.OpenElement(4, "strong");
                builder.AddContent(5, string.IsNullOrWhiteSpace(LabelPrefix) ? TypeName.Humanize(LetterCasing.Title) : LabelPrefix);
                builder.AddContent(6, ":");
                builder.CloseElement();
            }

            builder.AddContent(7, System.Text.RegularExpressions.Regex.Replace(PropertyName.Humanize(LetterCasing.Title), " Id$", ""));
            builder.CloseElement(); //label
            builder.AddMarkupContent(8, "\n    ");
            builder.OpenElement(9, "select");
            builder.AddMultipleAttributes(10, AdditionalAttributes);
            builder.AddAttribute(11, "id", IdString);
            builder.AddAttribute(12, "class", $"form-control {CssClass}");
            builder.AddAttribute(13, "value", CurrentValue);
            // The change event, not input, drives the binding, so a new value is parsed once per
            // selection.
            builder.AddAttribute(14, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => CurrentValueAsString = value, CurrentValueAsString));
            // ChildContent from the base class supplies the option elements. Nothing here
            // generates options from the value type.
            builder.AddContent(15, ChildContent);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <inheritdoc />
        protected override bool TryParseValueFromString(string value, out TValue result, out string validationErrorMessage)
        {
            if (typeof(TValue) == typeof(string))
            {
                // Strings need no conversion. The double cast through object is needed because the
                // compiler cannot cast a string directly to an open TValue.
                result = (TValue)(object)value;
                validationErrorMessage = null;
                return true;
            }

            if (typeof(TValue) == typeof(Guid) || _nullableUnderlyingType == typeof(Guid))
            {
                // Empty or malformed input becomes a field validation message, as for enums.
                if (Guid.TryParse(value, out var parsedGuid))
                {
                    result = (TValue)(object)parsedGuid;
                    validationErrorMessage = null;
                    return true;
                }
                result = default;
                validationErrorMessage = $"The {FieldIdentifier.FieldName} field is not valid.";
                return false;
            }

            // Enums and nullable enums are converted by BindConverter using the current culture. A
            // failure becomes a validation message naming the base FieldIdentifier's field, not
            // the Expression parameter.
            if (typeof(TValue).IsEnum || (_nullableUnderlyingType != null && _nullableUnderlyingType.IsEnum))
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

            // Any TValue other than string, Guid or an enum (nullable or not), such as int,
            // reaches this throw on the first parse attempt.
            throw new InvalidOperationException($"{GetType()} does not support the type '{typeof(TValue)}'.");
        }

        #endregion

    }


}
