using System;
using System.ServiceModel;

namespace ObnotecFeaturesServiceInterface
{
    /// <summary>
    /// Contract of the features service (ObnotecFeaturesService.svc), written from its callers:
    /// the usage tracker of TISIS and the evaluation licence window of the ISO creator.
    /// </summary>
    [ServiceContract]
    public interface IObnotecFeaturesService
    {
        /// <summary>
        /// Records that a feature was used _Counter times; true when the server stored it.
        /// </summary>
        [OperationContract]
        bool AddNewConnection(string _Client, string _Hardware, string _DomainName, string _Project, string _Version, string _Feature, int _Counter, DateTime _Time);

        /// <summary>
        /// Registers a product key for a product; true when the server accepts it.
        /// </summary>
        [OperationContract(Name = "AddNewProductConnection")]
        bool AddNewConnection(string _ProductKey, string _Product);
    }
}
