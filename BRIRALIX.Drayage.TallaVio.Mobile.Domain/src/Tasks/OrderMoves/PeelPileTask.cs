/*
 * Defines the peel-pile task payload and its runner. The runner asks the moves client for the
 * peel-pile list of one terminal and one sales customer and returns the resulting BEPeelPileList.
 */
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    public class PeelPileTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.PeelPileTask;
        public int terminalId { get; set; }
        public int salesCustomerId { get; set; }


    }

    public class PeelPileTaskRunner : BackgroundTask<PeelPileTask, BEPeelPileList>
    {
        private readonly IMovesClient _movesClient;
        private readonly IPeelPileRepository _peelPileRepository;
        private readonly ILogger _logger;

        /// <summary>
        /// Declared with a protected setter and initialized inline, so a derived runner could
        /// reassign the type.
        /// </summary>
        public override TaskType Type { get; protected set; } = TaskType.PeelPileTask;

        public PeelPileTaskRunner(IMovesClient movesClient, IPeelPileRepository peelPileRepository, ILogger logger)
        {
            _movesClient = movesClient;
            _peelPileRepository = peelPileRepository;
            _logger = logger;
        }

        /// <summary>
        /// Not async: the client's task is returned directly without awaiting. Both ids are sent as
        /// decimal strings, e.g. terminalId 12 becomes "12", and no location data is included.
        /// </summary>
        public override Task<BEPeelPileList> Execute(PeelPileTask data)
        {
            return _movesClient.GetPeelPileAsync(data.terminalId.ToString(), data.salesCustomerId.ToString());
        }
    }
}
