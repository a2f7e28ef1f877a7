// Renders a few of the library's components to HTML with Blazor's HtmlRenderer and prints it.
using GalnoLio.Blazor.Common.Controls.Metronic;
using GalnoLio.BlazorEssentials.Navigation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

var services = new ServiceCollection();
// The menu's links are NavLinks, which need the app's NavigationManager.
services.AddSingleton<NavigationManager, ExampleNavigationManager>();
await using var provider = services.BuildServiceProvider();
await using var renderer = new HtmlRenderer(provider, NullLoggerFactory.Instance);

var menu = new NavigationItem
{
    Text = "Sales",
    Icon = "fas fa-chart-line",
    Children =
    {
        new NavigationItem { Text = "Orders", Url = "orders" },
        new NavigationItem { Text = "Invoices", Url = "invoices" },
    },
};

RenderFragment summary = builder =>
{
    builder.OpenComponent<CardSummary>(0);
    builder.AddAttribute(1, "Heading", "Orders");
    builder.AddAttribute(2, "Subheading", "This month");
    builder.AddAttribute(3, "SummaryPoints", new Dictionary<string, string> { ["Open"] = "12", ["Shipped"] = "30" });
    builder.CloseComponent();
};

var html = await renderer.Dispatcher.InvokeAsync(async () =>
{
    var menuHtml = await renderer.RenderComponentAsync<MenuItemGroup>(ParameterView.FromDictionary(new Dictionary<string, object?>
    {
        ["NavigationItem"] = menu,
    }));
    var pageHtml = await renderer.RenderComponentAsync<PageContainer>(ParameterView.FromDictionary(new Dictionary<string, object?>
    {
        ["PageContent"] = summary,
    }));
    return menuHtml.ToHtmlString() + "\n" + pageHtml.ToHtmlString();
});

Console.WriteLine(html);

/// <summary>
/// The NavigationManager of this console program, which has no browser to navigate.
/// </summary>
internal sealed class ExampleNavigationManager : NavigationManager
{
    public ExampleNavigationManager() => Initialize("http://localhost/", "http://localhost/");
}
