/*
 * Transaction control: start, end, commit and rollback.
 */
namespace Renrebex.TalkingFriends.VirtualCurrency.Database
{
    internal interface ITransactional
    {
        void StartTransaction();

        void EndTransaction();

        void Commit();

        void Rollback();
    }
}
