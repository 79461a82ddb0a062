// Stand-in for Rose's sign-in service, which is not rebuilt here: the current user is whoever the
// host has signed in through .NET (Thread.CurrentPrincipal), its user id in the NameIdentifier claim.
using System.Security.Claims;
using System.Threading;

namespace Rose.Common.BusinessLayer.User
{
    public class SignedInUser
    {
        public int ID { get; set; }
    }

    public static class UserManager
    {
        public static SignedInUser GetCurrentUser()
        {
            var principal = (ClaimsPrincipal)Thread.CurrentPrincipal;
            return new SignedInUser { ID = int.Parse(principal.FindFirst(ClaimTypes.NameIdentifier).Value) };
        }
    }
}
