/*
 * Accepts a username and a history-deletion value, ignores both, and always returns a completed
 * task whose result is true.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class ConfigurationService : IConfigurationService
    {
        public Task<bool> UpdateConfig(string username, int deleteHistory)
        {
            return Task.FromResult(true);
        }
    }
}
