using Humanizer;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.Linq.Expressions;
using static Humanizer.StringHumanizeExtensions;

namespace GalnoLio.Blazor.Common.Controls.Bootstrap
{
    /// <summary>
    /// Bootstrap's wrapping component for <see cref="InputCheckbox"/> 
    /// </summary>
    public class BootstrapFormGroupCheckbox<TSource> : InputCheckbox
    {

        #region Parameters

        [Parameter]
        public Expression<Func<TSource, object>> Expression { get; set; }

        [Parameter]
        public string GroupCssClass { get; set; }

        /// <summary>
        /// The style of input - valid values are `Normal`, `Custom`, and `Switch`.  Declared as an enum value.
        /// </summary>
        [Parameter]
        public BootstrapBooleanInputStyle InputStyle { get; set; }

        /// <summary>
        /// When rendering checkboxes and radio buttons in a horizontal/inline layout it's necessary to include the `form-check-inline` class on each of those inputs.  Some people build their own version of the control to support this, but that's a silly overhead to have for such a simple fix!
        /// </summary>
        [Parameter]
        public bool IsInline { get; set; }

        /// <summary>
        /// If you're looking for a way to enhance the `Label` element on your checkbox (and possibly highlight a child property, for example) this parameter allows you to inject your own preface text, which will be placed right before the normal Label text.
        /// </summary>
        [Parameter]
        public string LabelPrefix { get; set; }

        /// <summary>
        /// Sometimes you may need to style the element wrapping the checkbox (such as to include a tooltip).  You can use this parameter to add additional CSS classes to the element around the input.
        /// </summary>
        [Parameter]
        public string WrapperCssClass { get; set; }

        #endregion

        #region Internal Variables

        private string PropertyName { get; set; }

        private string TypeName { get; set; }

        private string IdString { get; set; }

        [Parameter]
        public bool ShowPrefix { get; set; } = true;

        #endregion

        #region Methods

        /// <summary>
        /// Returns the specifc CSS classnames used by Bootstrap's custom inputs.
        /// </summary>
        private string GetFormClassName()
        {
            // Custom and Switch share Bootstrap's custom-control prefix, and only Normal uses
            // form-check. The wrapper, input and label classes are all built from this prefix.
            return InputStyle switch
            {
                BootstrapBooleanInputStyle.Normal => "form-check",
                _ => "custom-control",
            };
        }

        /// <summary>
        /// Returns the specific CSS classnames for the wrapping element around the input (Bootstrap has some special requirements).
        /// </summary>
        private string GetWrapperClassName()
        {
            // Normal gives "form-check". Custom gives "custom-control custom-checkbox". Switch
            // with IsInline gives "custom-control custom-switch custom-control-inline".
            var significant = "";
            var inline = $" {GetFormClassName()}-inline";
            switch (InputStyle)
            {
                case BootstrapBooleanInputStyle.Custom:
                    significant = " custom-checkbox";
                    break;
                case BootstrapBooleanInputStyle.Switch:
                    significant = " custom-switch";
                    break;
            }
            return $"{GetFormClassName()}{significant}{(IsInline ? inline : "")}";
        }

        #endregion

        #region Lifecycle Overrides

        /// <inheritdoc />
        protected override void OnParametersSet()
        {
            // Expression must be a property access. A bool member is boxed to object, so its body
            // arrives wrapped in a Convert node and is unwrapped here. Any other shape leaves
            // memberExpression null, and the ToString call below then throws.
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
            // Everything up to the first dot, the lambda parameter, is dropped. "p =>
            // p.Address.IsPrimary" gives "Address.IsPrimary", and a TSource named Customer makes
            // IdString "Customer.Address.IsPrimary".
            PropertyName = path.Substring(path.IndexOf('.') + 1);
            TypeName = typeof(TSource).Name;
            IdString = $"{TypeName}.{PropertyName}";
        }

        #endregion

        #region Control Overrides

        /// <inheritdoc />
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per source position. The numbers inside the ShowPrefix
            // block are skipped when it is false rather than reused, which keeps render diffs
            // stable.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", $"form-group {GroupCssClass}");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", $"{GetWrapperClassName()} {WrapperCssClass}");
            builder.OpenElement(4, "input");
            // Splatted attributes come first, so the explicit id, type, class and checked set
            // after them take precedence on a name clash.
            builder.AddMultipleAttributes(5, AdditionalAttributes);
            // The label's "for" points at this id, so two checkboxes bound to the same property of
            // the same TSource on one page share an id.
            builder.AddAttribute(6, "id", IdString);
            builder.AddAttribute(7, "type", "checkbox");
            builder.AddAttribute(8, "class", $"{GetFormClassName()}-input {CssClass}");
            builder.AddAttribute(9, "checked", CurrentValue);
            builder.AddAttribute(10, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => CurrentValue = value, CurrentValue));
            builder.CloseElement();

            builder.AddMarkupContent(11, "\n        ");

            builder.OpenElement(12, "label");
            builder.AddAttribute(13, "class", $"{GetFormClassName()}-label");
            builder.AddAttribute(14, "for", IdString);

            if (ShowPrefix)
            {
                builder.OpenElement(15, "strong");
                // A null or blank LabelPrefix falls back to the humanized type name, so
                // "CustomerOrder" shows as "Customer Order".
                builder.AddContent(16, string.IsNullOrWhiteSpace(LabelPrefix) ? TypeName.Humanize(LetterCasing.Title) : LabelPrefix);
                builder.AddContent(17, ":");
                builder.CloseElement(); //strong
            }

            // A trailing " Id" is stripped: "CustomerId" humanizes to "Customer Id" and shows as
            // "Customer".
            builder.AddContent(18, System.Text.RegularExpressions.Regex.Replace(PropertyName.Humanize(LetterCasing.Title), " Id$", ""));
            builder.CloseElement(); //label
            builder.CloseElement(); //div
            builder.CloseElement(); //div
        }

        #endregion

    }


}
