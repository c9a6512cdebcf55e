/*
 * Holds the short activity codes the app records and turns them into display names. The constants
 * are the single source: GetNameActivity keys its lookup table by them, and GetActivityName picks
 * one of the eight arrival/departure codes from a type and event pair, so its non-empty results
 * are always valid keys for GetNameActivity. Because these are const, their values are copied into
 * calling code when it compiles, so a changed value only reaches callers that are rebuilt
 * afterwards.
 */
using System.Collections.Generic;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class ActivityCode
    {
        /// <summary>
        /// Every code here must stay distinct, because each one is added as a key in
        /// GetNameActivity's table and a repeated value makes that initializer throw
        /// ArgumentException on every call.
        /// </summary>
        public const string Login = "LOG";
        public const string SendDocument = "SDOC";
        public const string SendPDFDocument = "SPDFD";
        public const string SendSignature = "SS";
        public const string OderMovesQuery = "OMQ";
        public const string Obsalia = "MICH";
        public const string ObsaliaDeviation = "MICHDEV";
        public const string GetRequiredDocumentsTask = "GRDT";
        public const string SendADDateTimeOrder = "SDTO";

        public const string StartBTTMove = "STARTBM";
        public const string StopBTTMove = "STOPBM";
        public const string FinishBTTMove = "FINBM";
        public const string GetDocumentTypeList = "GDTL";
        public const string AssignChasisAndContainer = "ACAC";
        public const string EmptyContainer = "EC";
        public const string AcceptReject = "AR";

        public const string GetPayoutRates = "GPR";

        public const string ConfirmRailBilling = "CRB";
        public const string SendRailBilling = "SRB";

        public const string GetMoveDetail = "GMD";

        public const string SendDriverGeoLocation = "SDGL";

        public const string GetPieceTypeAndCommodities = "GPTAC";

        //AD
        public const string AD_manual_OA = "MORIGARR";
        public const string AD_manual_OD = "MORIGDEP";
        public const string AD_manual_DA = "MDESTARR";
        public const string AD_manual_DD = "MDESTDEP";
        public const string AD_auto_OA = "AORIGARR";
        public const string AD_auto_OD = "AORIGDEP";
        public const string AD_auto_DA = "ADESTARR";
        public const string AD_auto_DD = "ADESTDEP";

        // Port&Detention
        public const string PortDetentionManual = "PortDetentionManual";
        /// <summary>
        /// These codes and the ones below are whole words, and GetNameActivity returns each one
        /// unchanged as its display name.
        /// </summary>
        public const string PortDetentionAuto = "PortDetentionAuto";

        //AddFacilityEmail
        public const string AddFacilityEmail = "AddFacilityEmail";
        public const string DeleteFacilityEmail = "DeleteFacilityEmail";
        public const string RetailESignature = "RetailESignature";

        //Push Notification
        public const string SubscribePushNotification = "SubscribePushNotification";
        public const string UnSubscribePushNotification = "UnSubscribePushNotification";

        public const string CreateDwellSummaryConsolidated = "CreateDwellSummaryConsolidated";

        // ePod KeyStone
        public const string SendToKeyStonePrint = "SendToKeyStonePrint";
        public const string SendToKeyStonePeelPile = "SendToKeyStonePeelPile";

        /// <summary>
        /// Looks up the display name for a code, e.g. "SRB" gives "RAIL BILLING" and "AORIGARR"
        /// gives "AUTO:ORIGIN-ARRIVAL".
        /// </summary>
        public static string GetNameActivity(string code){
            // The table is rebuilt on every call and then dropped, so an edit to it takes effect
            // at once with nothing cached, at the cost of one allocation per lookup.
            var result = new Dictionary<string, string>
            {
                {Login, "LOGIN"},
                {SendDocument, "UPLOAD PAGE"},
                {SendPDFDocument,"SEND DOCUMENT"},
                {SendSignature, "SEND SIGNATURE"},
                {OderMovesQuery, "REFRESH MOVE"},
                {Obsalia, "Obsalia"},
                {ObsaliaDeviation, "DEVIATION ALERT"},
                {GetRequiredDocumentsTask, "Get Required Documents"},
                {SendADDateTimeOrder, "Container Chassis"},

                {StartBTTMove, "START MOVE"},
                {StopBTTMove, "STOP MOVE"},
                {FinishBTTMove, "FINISH MOVE"},
                {GetDocumentTypeList, "DOCUMENT TYPE LIST"},
                {AssignChasisAndContainer, "CONTAINER AND CHASSIS"},
                {EmptyContainer, "EMPTY CONTAINER"},
                {AcceptReject, "ACCEPT REJECT"},

                {GetPayoutRates, "RATES" },

                {ConfirmRailBilling, "CONFIRM RAIL BILLING"},
                {SendRailBilling, "RAIL BILLING"},

                {GetMoveDetail, "INV. REFRESH MOVE"},

                {SendDriverGeoLocation, "GEOLOCATION"},

                {GetPieceTypeAndCommodities, "GetPieceTypeAndCommodities"},

                {AD_manual_OA, "MANUAL:ORIGIN-ARRIVAL"},
                {AD_manual_OD, "MANUAL:ORIGIN-DEPARTU"},
                {AD_manual_DA, "MANUAL:DESTIN-ARRIVAL"},
                {AD_manual_DD, "MANUAL:DESTIN-DEPARTU"},
                {AD_auto_OA, "AUTO:ORIGIN-ARRIVAL"},
                {AD_auto_OD, "AUTO:ORIGIN-DEPARTU"},
                {AD_auto_DA, "AUTO:DESTIN-ARRIVAL"},
                {AD_auto_DD, "AUTO:DESTIN-DEPARTU"},
                {PortDetentionManual, PortDetentionManual },
                {PortDetentionAuto, PortDetentionAuto },
                {AddFacilityEmail, AddFacilityEmail},
                {DeleteFacilityEmail, DeleteFacilityEmail},
                {RetailESignature, RetailESignature},
                {SubscribePushNotification, SubscribePushNotification},
                {UnSubscribePushNotification, UnSubscribePushNotification},
                {CreateDwellSummaryConsolidated, CreateDwellSummaryConsolidated},
                {SendToKeyStonePrint, SendToKeyStonePrint },
                {SendToKeyStonePeelPile, SendToKeyStonePeelPile }
            };

            // The indexer throws KeyNotFoundException for a code missing from the table, including
            // the empty string GetActivityName can return, and ArgumentNullException for null;
            // callers get no fallback name.
            return result[code];
        }

        /// <summary>
        /// Chooses the arrival/departure code for a manual or automatic event, e.g. (Auto, DA)
        /// gives "ADESTARR" and (Manual, OD) gives "MORIGDEP".
        /// </summary>
        public static string GetActivityName(CodeUtils.ADType type, CodeUtils.ADEvent moveEvent){
            // Stays empty when the type or the event matches none of the cases below, so a pair
            // outside Manual/Auto and OA/OD/DA/DD returns an empty string rather than throwing.
            var result = string.Empty;

            switch (type){
                case CodeUtils.ADType.Manual:
                    switch (moveEvent){
                        case CodeUtils.ADEvent.OA:
                            result = ActivityCode.AD_manual_OA;
                            break;
                        case CodeUtils.ADEvent.OD:
                            result = ActivityCode.AD_manual_OD;
                            break;
                        case CodeUtils.ADEvent.DA:
                            result = ActivityCode.AD_manual_DA;
                            break;
                        case CodeUtils.ADEvent.DD:
                            result = ActivityCode.AD_manual_DD;
                            break;
                    }
                    break;

                case CodeUtils.ADType.Auto:
                    // Same four-event mapping as the manual branch, but onto the auto codes; a new
                    // event needs a case in both branches.
                    switch (moveEvent){
                        case CodeUtils.ADEvent.OA:
                            result = ActivityCode.AD_auto_OA;
                            break;
                        case CodeUtils.ADEvent.OD:
                            result = ActivityCode.AD_auto_OD;
                            break;
                        case CodeUtils.ADEvent.DA:
                            result = ActivityCode.AD_auto_DA;
                            break;
                        case CodeUtils.ADEvent.DD:
                            result = ActivityCode.AD_auto_DD;
                            break;
                    }
                    break;
            }
            // Check for empty before passing this to GetNameActivity, since that lookup throws on
            // it.
            return result;
        }
    }
}
