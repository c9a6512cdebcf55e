/*
 * Contract that takes a username, a password and a new password and returns a BEResult.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IChangePasswordService { Task<BEResult> ChangePassword(string username, string password, string newPassword); }
}
