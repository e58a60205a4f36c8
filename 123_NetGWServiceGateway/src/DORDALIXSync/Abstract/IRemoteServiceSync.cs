/*
 * Declares two Sync overloads, one given a TModel value, one given nothing.
 */
namespace NetGW.Service.Gateway.DORDALIXSync.Abstract
{
    public interface IRemoteServiceSync<TModel>
    {
        void Sync(TModel data);

        void Sync();
    }
}
