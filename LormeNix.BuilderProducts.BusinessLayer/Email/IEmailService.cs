/*
 * Contract that sends an email described by a request and returns a bool.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.Email
{
    public interface IEmailService
	{
        bool SendEmail(SendEmailRequestDTO sendEmailRequest);
    }
}
