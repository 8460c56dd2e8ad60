/*
 * Pairs an asynchronous operation result with the repository that runs the operation, so a
 * callback receiving this object reaches both the user state and that repository.
 */
namespace Nokia.Enterprise.Repository
{
    using System;
    using Nokia.DotNet.Utilities.System;

    internal class RepositoryState : AsyncOperationResult
    {
        private Repository repository;

        public RepositoryState(Repository repository, AsyncCallback userCallback, Object userStateObject)
            : base(userCallback, userStateObject)
        {
            this.repository = repository;
        }

        public Repository Repository
        {
            get 
            {
                return this.repository;
            }
        }
    }
}
