/*
 * Tests how CreateUserAsync builds a user from an account holding short claim names. With an
 * AuthenticationType the user gains the matching standard claims. Without one, the identity is
 * unauthenticated and keeps only the account's claims. Null options throw.
 */
using System.Security.Claims;
using GalnoLio.Blazor.Common.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication.Internal;

namespace GalnoLio.Blazor.Common.Tests;

public class Auth0ClaimsPrincipalFactoryTests
{
    /// <summary>
    /// The host's token provider accessor, which these calls never use.
    /// </summary>
    private sealed class Accessor : IAccessTokenProviderAccessor
    {
        public IAccessTokenProvider TokenProvider => null;
    }

    /// <summary>
    /// xUnit creates a new instance of this class for each test, so each test gets its own factory
    /// and account.
    /// </summary>
    private readonly Auth0ClaimsPrincipalFactory factory = new(new Accessor());

    private readonly RemoteUserAccount account = new()
    {
        AdditionalProperties = new Dictionary<string, object>
        {
            ["sub"] = "auth0|42", ["name"] = "Ann", ["email"] = "ann@example.com", ["role"] = "admin",
        },
    };

    [Fact]
    public async Task CreateUserAsync_AddsTheStandardClaims()
    {
        var user = await factory.CreateUserAsync(account, new RemoteAuthenticationUserOptions { AuthenticationType = "Auth0" });

        Assert.Equal("auth0|42", user.FindFirst(ClaimTypes.NameIdentifier)?.Value);
        Assert.Equal("Ann", user.FindFirst(ClaimTypes.Name)?.Value);
        Assert.Equal("ann@example.com", user.FindFirst(ClaimTypes.Email)?.Value);
        Assert.Equal("admin", user.FindFirst(ClaimTypes.Role)?.Value);
    }

    [Fact]
    public async Task CreateUserAsync_LeavesAnUnauthenticatedAccount_AndRefusesNullOptions()
    {
        var user = await factory.CreateUserAsync(account, new RemoteAuthenticationUserOptions());

        Assert.False(user.Identity.IsAuthenticated);
        // These are exactly the four short claim types, in the account's order, so no standard
        // claims were added.
        Assert.Equal(["sub", "name", "email", "role"], user.Claims.Select(c => c.Type));
        // CreateUserAsync returns a ValueTask, hence the AsTask call for ThrowsAsync.
        await Assert.ThrowsAsync<ArgumentNullException>(() => factory.CreateUserAsync(account, null).AsTask());
    }
}
