/*
 * Downloads two master-data sets from the moves client, stores each in its repository, logs how
 * many records each repository holds, and on success saves a last-update timestamp in persistent
 * storage. Execute calls DownloadInitialData, which fetches piece types with commodities and then
 * equipment size types one after the other, then calls CountRepositoryData to read the
 * repositories back into SessionParameters counts. Failures inside the download are logged and
 * turned into a result with Result 1 instead of being thrown. Execute writes the timestamp only
 * when that result reports IsCorrect.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MasterData
{
    #region using sentences

    using System;
    using System.Threading.Tasks;
    using Common.Helpers;
    using Entity;
    using Entity.Tasks.Abstract;
    using Infrastructure.BackgroundTasks;
    using Infrastructure.Persistence.NoSQL.Abstract;
    using Infrastructure.WebServices.REST.Clients.Abstract;
    using TELDEVIA.Xamarin.Forms.Logging.Abstract;
    using TELDEVIA.Xamarin.Forms.Persistence.Storage;

    #endregion using sentences

    public class MasterDataDownloaderTaskRunner : BackgroundTask<MasterDataDownloaderTask, BEResult>
    {
        private readonly IMovesClient _movesClient;
        private readonly IBePieceTypeCommoditiesRepository _bePieceTypeCommoditiesRepository;
        private readonly IBeEquipmentSizeTypesRepository _beEquipmentSizeTypesRepository;
        private readonly ILogger _logger;
        private readonly IPersistentStorageManager _storageManager;
        public override TaskType Type { get; protected set; } = TaskType.MasterDataDownload;

        #region ..ctor

        public MasterDataDownloaderTaskRunner(
            IMovesClient movesClient,
            IBePieceTypeCommoditiesRepository bePieceTypeCommoditiesRepository,
            ILogger logger, 
            IBeEquipmentSizeTypesRepository beEquipmentSizeTypesRepository, IPersistentStorageManager storageManager)
        {
            this._movesClient = movesClient;
            this._bePieceTypeCommoditiesRepository = bePieceTypeCommoditiesRepository;
            this._logger = logger;
            this._beEquipmentSizeTypesRepository = beEquipmentSizeTypesRepository;
            this._storageManager = storageManager;
        }

        #endregion ..ctor

        #region Inherits Methods(From AbstractClass BackgroundTask)

        public override async Task<BEResult> Execute(MasterDataDownloaderTask data)
        {
            try
            {
                var result = await DownloadInitialData();

                if (!result.IsCorrect) return result;

                // The timestamp uses local time as month/day/year with a 24-hour clock and
                // seconds, and no offset. It is written only after a correct download, so a failed
                // run keeps the previous value.
                _storageManager.AddValue("com.briralix.tallaviobttMasterDataLastUpdate", DateTimeOffset.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                return result;

            }
            catch (Exception ex)
            {
                // DownloadInitialData catches its own errors, so this mainly catches storage
                // failures. It logs them as errors and returns Result 1, with the exception text
                // in both message fields.
                _logger.LogError($"Error - {ex}");
                return new BEResult { Result = 1, ResultMessage = ex.ToString(), ResultMessageSpanish = ex.ToString() };
            }
        }
        #endregion Inherits Methods(From AbstractClass BackgroundTask)

        #region Initial Data Download

        public async Task<BEResult> DownloadInitialData()
        {
            try
            {


                // WhenAll wraps a single task here, so this only awaits it. The two downloads run
                // in sequence, and an exception from the first skips the second download and the
                // count.
                await Task.WhenAll(GetPieceTypeAndCommodities());

                await Task.WhenAll(GetEquipmentSizeAndType());

                // Counts whatever the repositories hold, which is the earlier data when a response
                // was empty and nothing was stored.
                CountRepositoryData();

                return new BEResult { Result = 0, ResultMessage = String.Empty };
            }

            catch (Exception ex)
            {
                // Any download or storage error ends up here as a warning and a Result 1 result.
                // Data stored before the failure stays in place.
                _logger.LogWarning($"MasterDataException: {ex}");
                return new BEResult { Result = 1, ResultMessage = ex.ToString(), ResultMessageSpanish = ex.ToString() };

            }
        }

        /// <summary>
        /// The response is stored only when it is non-null and both its commodity and piece type
        /// lists are non-empty. Otherwise the repository keeps its earlier content.
        /// </summary>
        private async Task GetPieceTypeAndCommodities()
        {
            var result = await _movesClient.GetPieceTypeAndCommoditiesAsync();
            if ((result != null) && result.CommoditiesList != null && result.CommoditiesList.Length > 0 && result.PieceTypeList != null && result.PieceTypeList.Length > 0)
            {
                var bePieceTypeCommoditiesClass = _bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject();
                bePieceTypeCommoditiesClass = result;
                _bePieceTypeCommoditiesRepository.Update(bePieceTypeCommoditiesClass, true);
            }
        }

        /// <summary>
        /// Stores the equipment size types only when the list in the response is non-null and
        /// non-empty, so an empty reply leaves earlier data in place.
        /// </summary>
        private async Task GetEquipmentSizeAndType()
        {
            var result = await _movesClient.GetEquipmentSizeTypesAsync();
            if (result != null && result.EqpSizeTypes != null && result.EqpSizeTypes.Length > 0)
            {
                _beEquipmentSizeTypesRepository.Update(result, true);
            }

        }

        /// <summary>
        /// Copies the record counts into the static SessionParameters and logs them. Its own catch
        /// means a counting error is only logged and never fails the download. If a repository
        /// returns null, the counts keep their previous values and those are logged. A stored
        /// object with a null list throws here, and that is logged as a warning.
        /// </summary>
        private void CountRepositoryData()
        {

            try
            {
                _logger.LogInfo("******** Start Show Repository Records ********");

                if (null != _bePieceTypeCommoditiesRepository)
                {
                    var bePieceTypeCommodities = _bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject();
                    if (bePieceTypeCommodities != null)
                    {
                        SessionParameters.CommoditiesRepositoryCount = bePieceTypeCommodities.CommoditiesList.Length;
                        SessionParameters.PiecesRepositoryCount = bePieceTypeCommodities.PieceTypeList.Length;

                    }
                    _logger.LogInfo($"Piece Type Repository Count : {SessionParameters.PiecesRepositoryCount}");
                    _logger.LogInfo($"Commodity Type Repository Count : {SessionParameters.CommoditiesRepositoryCount}");

                }

                if (null != _beEquipmentSizeTypesRepository)
                {
                    var beEquipmentSizeObj = _beEquipmentSizeTypesRepository.GetEquipmentSizeTypesList();
                    if (beEquipmentSizeObj != null)
                    {
                        SessionParameters.EquipmentSizeTypeRepositoryCount = beEquipmentSizeObj.EqpSizeTypes.Length;

                    }

                    _logger.LogInfo($"Equipment Size Type Repository Count : {SessionParameters.EquipmentSizeTypeRepositoryCount}");
                }

            }
            catch (Exception ex)
            {
                _logger.LogWarning($"MasterDataException: {ex}");
            }
            finally
            {
                _logger.LogInfo("******** End Show Repository Records ********");
            }
        }



        #endregion Initial Data Download
    }
}
