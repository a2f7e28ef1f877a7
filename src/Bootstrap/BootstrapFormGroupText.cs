/*
 * Renders a Bootstrap form group with a label and a single-line text input for one property of
 * TSource. OnParametersSet reduces the Expression lambda to PropertyName, TypeName and IdString,
 * and BuildRenderTree uses those for the label text and the matching id and for attributes. Each
 * keystroke is written back through CurrentValueAsString, so InputText's parsing and the edit
 * context see every change as it is typed.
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
    /// Bootstrap's wrapping component for <see cref="InputText"/> 
    /// </summary>
    public class BootstrapFormGroupText<TSource> : InputText
    {

        #region Parameters

        [Parameter]
        public Expression<Func<TSource, object>> Expression { get; set; }

        [Parameter]
        public string GroupCssClass { get; set; }

        [Parameter]
        public bool ShowPrefix { get; set; } = true;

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
            // A string member arrives as a plain MemberExpression, and the unwrap below covers a
            // value-type member boxed in a Convert node.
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
            // For x => x.FirstName the path "x.FirstName" becomes "FirstName". With a TSource
            // named Person the id is "Person.FirstName", which must be unique on the page for the
            // label's for attribute to reach this input.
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
                // A blank or whitespace LabelPrefix falls back to the humanized type name, so
                // TSource Person with property FirstName labels as "Person:" followed by "First
                // Name".
                builder.AddContent(5, string.IsNullOrWhiteSpace(LabelPrefix) ? TypeName.Humanize(LetterCasing.Title) : LabelPrefix);
                builder.AddContent(6, ":");
                builder.CloseElement();
            }

            builder.AddContent(7, System.Text.RegularExpressions.Regex.Replace(PropertyName.Humanize(LetterCasing.Title), " Id$", ""));
            builder.CloseElement(); //label
            builder.AddMarkupContent(8, "\n    ");
            builder.OpenElement(9, "input");
            builder.AddMultipleAttributes(10, AdditionalAttributes);
            // Attributes added after AddMultipleAttributes win over splatted ones of the same
            // name, so the id, class and value set here replace any passed in
            // AdditionalAttributes.
            builder.AddAttribute(11, "id", IdString);
            builder.AddAttribute(12, "class", $"form-control {CssClass}");
            builder.AddAttribute(13, "value", CurrentValue);
            builder.AddAttribute(14, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => CurrentValueAsString = value, CurrentValueAsString));
            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion

    }


}
