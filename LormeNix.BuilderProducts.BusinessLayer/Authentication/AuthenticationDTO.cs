/*
 * Holds a single token string that is set once through the constructor and cannot change
 * afterwards.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.Authentication
{
	public sealed class AuthenticationDTO
	{
		public AuthenticationDTO(string token)
		{
			Token = token;
		}

		public string Token { get; }
	}
}
