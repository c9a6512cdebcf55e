/*
 * Reports every menu click as handled by completing with true, whatever menu name is passed.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Mocks
{
    public class MockMainMenu : IMainMenuService
    {
        public Task<bool> OnClick(string menu)
        {
            return Task.FromResult(true);
        }
    }
}
