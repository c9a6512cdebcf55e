namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files
{
}
