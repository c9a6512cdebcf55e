/*
 * Contract that reports a menu selection by its string and returns a bool.
 */
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IMainMenuService
    {
        Task<bool> OnClick(string menu);
    }
}
