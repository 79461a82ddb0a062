/*
 * Carries one error message, collected in the list that DomainEntity.Save returns.
 */
namespace Rose.Common.BusinessLayer.Exceptions
{
    public class ServerError
    {
        public ServerError(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
