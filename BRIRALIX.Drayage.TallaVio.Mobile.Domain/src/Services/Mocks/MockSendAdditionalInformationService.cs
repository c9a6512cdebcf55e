/*
 * Declares no members and holds no state; the class only satisfies
 * ISendAdditionalInformationService as that interface stands.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Mocks
{
    public class MockSendAdditionalInformationService : ISendAdditionalInformationService
    {
    }
}
