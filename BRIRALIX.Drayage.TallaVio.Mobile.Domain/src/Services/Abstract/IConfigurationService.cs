/*
 * Contract to update a user's configuration with an integer deleteHistory value.
 */
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IConfigurationService
    {
        Task<bool> UpdateConfig(string username, int deleteHistory);
    }
}
