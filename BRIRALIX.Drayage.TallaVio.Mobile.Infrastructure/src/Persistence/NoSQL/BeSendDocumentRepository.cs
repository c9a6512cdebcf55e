/*
 * Stores BeSendDocument records under the name SendDocument, one per document name taken from each
 * record's MoveDocuments.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BeSendDocumentRepository : Repository<BeSendDocument, string>, IBeSendDocumentRepository
    {
        public BeSendDocumentRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        /// <summary>
        /// The key reads through MoveDocuments, so a record must have MoveDocuments set for its key
        /// to be computed.
        /// </summary>
        protected override Func<BeSendDocument, string> KeyPredicate => m => m.MoveDocuments.Name;

        public override string Name => "SendDocument";
    }
}
