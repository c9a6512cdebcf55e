namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Business entity returned by get move detail result.
    /// </summary>
    public class BEGetMoveDetailResult : BEResult
    {
        /// <summary>
        /// Gets or sets move id.
        /// </summary>
        public string MoveId { get; set; }

        /// <summary>
        /// Gets or sets origin location.
        /// </summary>
        public string OriginLocation { get; set; }

        /// <summary>
        /// Gets or sets origin contact.
        /// </summary>
        public string OriginContact { get; set; }

        /// <summary>
        /// Gets or sets origin phone.
        /// </summary>
        public string OriginPhone { get; set; }

        /// <summary>
        /// Gets or sets origin appointment.
        /// </summary>
        public DateTime OriginAppointment { get; set; }

        /// <summary>
        /// Gets or sets destination location.
        /// </summary>
        public string DestinationLocation { get; set; }

        /// <summary>
        /// Gets or sets destination contact.
        /// </summary>
        public string DestinationContact { get; set; }

        /// <summary>
        /// Gets or sets destination ETA.
        /// </summary>
        public string DestinationETA { get; set; }

        /// <summary>
        /// Gets or sets destination appointment.
        /// </summary>
        public DateTime DestinationAppointment { get; set; }

        /// <summary>
        /// Gets or sets load type.
        /// </summary>
        public string LoadType { get; set; }

        /// <summary>
        /// Gets or sets container number.
        /// </summary>
        public string ContainerNumber { get; set; }

        /// <summary>
        /// Gets or sets chassis number.
        /// </summary>
        public string ChassisNumber { get; set; }

        /// <summary>
        /// Gets or sets hazardous Material.
        /// </summary>
        public string HazardousMaterial { get; set; }

        /// <summary>
        /// Gets or sets pick up number.
        /// </summary>
        public string PickUpNumber { get; set; }

        /// <summary>
        /// Gets or sets pick up note.
        /// </summary>
        public string PickUpNote { get; set; }

        /// <summary>
        /// Gets or sets parking location.
        /// </summary>
        public string ParkingLocation { get; set; }

        /// <summary>
        /// Gets or sets BillOfLadingNumber.
        /// </summary>
        public string BillOfLadingNumber { get; set; }

        /// <summary>
        /// Gets or sets PieceCount.
        /// </summary>
        public string PieceCount { get; set; }

        /// <summary>
        /// Gets or sets PieceCountUnits.
        /// </summary>
        public string PieceCountUnits { get; set; }

        /// <summary>
        /// Gets or sets Weight .
        /// </summary>
        public string Weight { get; set; }

        /// <summary>
        /// Gets or sets SealNumber.
        /// </summary>
        public string SealNumber { get; set; }

        /// <summary>
        /// Gets or sets shipment id.
        /// </summary>
        public string ShipmentId { get; set; }

        /// <summary>
        /// Gets or sets CommodityDescription.
        /// </summary>
        public string CommodityDescription { get; set; }

        /// <summary>
        /// Gets or sets VendorId.
        /// </summary>
        public string VendorId { get; set; }

        /// <summary>
        /// Gets or sets RequiredDocument.
        /// </summary>
        public List<string> RequiredDocument { get; set; }

        /// <summary>
        /// Gets or sets scanned documents.
        /// </summary>
        public List<BEScannedDocument> ScannedDocument { get; set; }
    }
}
