/*
 * Contract for obtaining a legacy API key and an API access token.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.Authentication
{
    public interface IAuthenticationService
    {
        string GetLegacyApiKey();
        string GetApiAccessToken();
    }
}
