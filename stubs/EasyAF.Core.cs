// Stand-in for the parts of the GalnoLio.EasyAF.Core package that src/ uses; the package itself
// cannot be had here. Written from its callers in src/ only.
namespace GalnoLio.EasyAF.Core
{
    /// <summary>
    /// An object with a key.
    /// </summary>
    public interface IIdentifiable<T>
    {
        T Id { get; }
    }

    /// <summary>
    /// An object with a name fit to show to people.
    /// </summary>
    public interface IHumanReadable
    {
        string DisplayName { get; }
    }

    /// <summary>
    /// The base class of database entities.
    /// </summary>
    public abstract class DbObservableObject
    {
    }

    /// <summary>
    /// Argument guards.
    /// </summary>
    public static class Ensure
    {
        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when <paramref name="value"/> is null.
        /// </summary>
        public static void ArgumentNotNull(object value, string name)
        {
            if (value is null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}

namespace System.Security.Claims
{
    /// <summary>
    /// Maps the short OpenID Connect claim names onto the <see cref="ClaimTypes"/> names.
    /// </summary>
    public static class EasyAF_ClaimsIdentityExtensions
    {
        private static readonly (string Short, string Standard)[] Map =
        {
            ("sub", ClaimTypes.NameIdentifier),
            ("name", ClaimTypes.Name),
            ("email", ClaimTypes.Email),
            ("given_name", ClaimTypes.GivenName),
            ("family_name", ClaimTypes.Surname),
            ("role", ClaimTypes.Role),
            ("roles", ClaimTypes.Role),
        };

        /// <summary>
        /// Adds, for each short claim the identity holds, the standard claim with the same value,
        /// unless the identity has it already.
        /// </summary>
        public static void StandardizeClaims(this ClaimsIdentity identity)
        {
            foreach (var (shortType, standardType) in Map)
            {
                foreach (var claim in identity.FindAll(shortType).ToList())
                {
                    if (!identity.HasClaim(standardType, claim.Value))
                    {
                        identity.AddClaim(new Claim(standardType, claim.Value));
                    }
                }
            }
        }
    }
}
