/*
 * Emits a style block that sets the fixed wrapper's top padding to the toolbar-height CSS
 * variables, with one rule for widths of 992px and above and another for narrower widths;
 * PageContainer renders it in place of the toolbar when none is shown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GalnoLio.Blazor.Common.Controls.Metronic;

public class NoToolbar : ComponentBase
{

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<style>@media (min-width: 992px) {\n\t\t.header-fixed.toolbar-fixed .wrapper {\n\t\t\tpadding-top: var(--kt-toolbar-height) !important;\n\t\t}\n\t}\n\n\t@media (max-width: 991.98px) {\n\t\t.header-tablet-and-mobile-fixed.toolbar-tablet-and-mobile-fixed .wrapper {\n\t\t\tpadding-top: var(--kt-toolbar-height-tablet-and-mobile) !important;\n\t\t}\n\t}\n</style>");
	}

}
