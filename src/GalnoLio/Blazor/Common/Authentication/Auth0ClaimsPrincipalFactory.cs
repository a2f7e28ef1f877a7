/*
 * Builds the signed-in user's ClaimsPrincipal from the remote account through the base factory.
 * For authenticated users only, it then runs StandardizeClaims on that principal's identity in
 * place and returns the same principal.
 */
using GalnoLio.EasyAF.Core;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication.Internal;
using System.Security.Claims;
using System.Threading.Tasks;
using static System.Security.Claims.EasyAF_ClaimsIdentityExtensions;

namespace GalnoLio.Blazor.Common.Authentication
{

    /// <summary>
    /// Claims factory for translating between Auth0 claims identities and Microsoft Identity claims.
    /// </summary>
    public class Auth0ClaimsPrincipalFactory: AccountClaimsPrincipalFactory<RemoteUserAccount>
    {

        /// <inheritdoc />
        public override async ValueTask<ClaimsPrincipal> CreateUserAsync(RemoteUserAccount account, RemoteAuthenticationUserOptions options)
        {
            Ensure.ArgumentNotNull(options, nameof(options));

            var initialUser = await base.CreateUserAsync(account, options).ConfigureAwait(false);

            // Anonymous principals are returned as the base factory built them. The cast assumes
            // the identity is a ClaimsIdentity.
            if (initialUser!.Identity.IsAuthenticated)
            {
                ((ClaimsIdentity)initialUser.Identity).StandardizeClaims();
            }

            return initialUser;
        }

        /// <inheritdoc />
        public Auth0ClaimsPrincipalFactory(IAccessTokenProviderAccessor accessor) : base(accessor)
        {
        }

    }

}
