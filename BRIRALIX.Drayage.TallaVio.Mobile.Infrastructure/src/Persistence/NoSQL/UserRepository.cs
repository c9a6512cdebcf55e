/*
 * Stores BEUser records under the name User, keyed by each user's nameUser string.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class UserRepository : Repository<BEUser, string>, IUserRepository
    {
        public UserRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        /// <summary>
        /// The key is the nameUser property as written.
        /// </summary>
        protected override Func<BEUser, string> KeyPredicate => m => m.nameUser;

        public override string Name => "User";
    }
}
