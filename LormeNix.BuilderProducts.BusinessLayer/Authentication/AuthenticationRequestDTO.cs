/*
 * Carries a password, client id and client version as settable properties, and is excluded from
 * coverage measurement.
 */
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Authentication
{
	[ExcludeFromCodeCoverage]
	public sealed class AuthenticationRequestDTO
	{
		public string Password { get; set; }

		public string ClientId { get; set; }

		public string ClientVersion { get; set; }
	}
}
