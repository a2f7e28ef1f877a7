/*
 * Renders a Bootstrap form group holding a label and a number input for one property of TSource,
 * named by the Expression parameter. OnParametersSet turns that lambda into PropertyName, TypeName
 * and IdString on every parameter update, and BuildRenderTree reads all three, so rendering
 * depends on that method having run first. Typed text goes back through the inherited
 * CurrentValueAsString, so parsing and validation stay with InputNumber.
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
    /// Bootstrap's wrapping component for <see cref="InputNumber{TValue}"/> 
    /// </summary>
    public class BootstrapFormGroupNumber<TSource, TValue> : InputNumber<TValue>
    {

        #region Parameters

        [Parameter]
        public Expression<Func<TSource, object>> Expression { get; set; }

        [Parameter]
        public string GroupCssClass { get; set; }

        /// <summary>
        /// If you're looking for a way to enhance the `Label` element on your input (and possibly highlight a child property, for example) this parameter allows you to inject your own preface text, which will be placed right before the normal Label text.
        /// </summary>
        [Parameter]
        public string LabelPrefix { get; set; }

        #endregion

        #region Internal Variables

        private string PropertyName { get; set; }

        private string TypeName { get; set; }

        private string IdString { get; set; }

        #endregion

        #region Lifecycle Overrides

        /// <inheritdoc />
        protected override void OnParametersSet()
        {
            // A lambda returning object wraps a value-type member in a Convert node (for example x
            // => x.Count where Count is an int), so the body is not itself a MemberExpression and
            // is unwrapped below.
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
            // Drops the lambda parameter up to the first dot: "x.Count" gives "Count", while a
            // nested path such as "x.Address.Zip" keeps "Address.Zip".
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
            builder.OpenElement(4, "strong");
            // Unlike the select, text and text area controls, this control always shows the
            // prefix. A blank LabelPrefix falls back to the humanized type name.
            builder.AddContent(5, string.IsNullOrWhiteSpace(LabelPrefix) ? TypeName.Humanize(LetterCasing.Title) : LabelPrefix);
            builder.AddContent(6, ":");
            builder.CloseElement();
            builder.AddContent(7, " ");
            // The trailing " Id" is stripped after humanizing, so a property named CustomerId is
            // labelled "Customer".
            builder.AddContent(8, System.Text.RegularExpressions.Regex.Replace(PropertyName.Humanize(LetterCasing.Title), " Id$", ""));
            builder.CloseElement(); //label
            builder.AddMarkupContent(9, "\n    ");
            builder.OpenElement(10, "input");
            builder.AddMultipleAttributes(11, AdditionalAttributes);
            builder.AddAttribute(12, "id", IdString);
            builder.AddAttribute(13, "class", $"form-control {CssClass}");
            builder.AddAttribute(14, "type", "number");
            builder.AddAttribute(15, "value", CurrentValue);
            builder.AddAttribute(16, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => CurrentValueAsString = value, CurrentValueAsString));
            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion

    }


}
