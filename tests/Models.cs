/*
 * Test models: Item implements the EasyAF identity and display-name interfaces, and Order holds
 * one property of each of several value kinds.
 */
using GalnoLio.EasyAF.Core;

namespace GalnoLio.Blazor.Common.Tests;

public class Item : DbObservableObject, IIdentifiable<Guid>, IHumanReadable
{
    public Guid Id { get; set; } = Guid.NewGuid();

    public string DisplayName { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Each call builds new items with new Ids, named One, Two and Three.
    /// </summary>
    public static List<Item> Three() => new[] { "One", "Two", "Three" }.Select(n => new Item { DisplayName = n, Description = n + " text" }).ToList();
}

public enum Status { Open, Shipped }

public class Order
{
    public bool IsPaid { get; set; }

    public int Quantity { get; set; }

    public string Note { get; set; }

    public string Region { get; set; }

    public Guid CustomerId { get; set; }

    public Status Status { get; set; }

    public Status? NextStatus { get; set; }

    public int Count { get; set; }
}
