/*
 * Factory contract that produces IDataSynchronizer instances on request.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector
{
    public interface IDataSynchronizerFactory
    {
        IDataSynchronizer CreateDataSynchronizer();
    }
}
