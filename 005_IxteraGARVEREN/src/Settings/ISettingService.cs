/*
 * WCF contract for saving, reading and deleting a setting, with each call keyed by a SettingInfo;
 * failures reach clients as faults carrying ServiceExceptionDetail.
 */
namespace Ixtera.GARVEREN.Settings
{
    using System.ServiceModel;

    using Regions;
    using Wcf;
    using DAL;

    /// <summary>
    /// Service Contract that serves the service Setting of the GARVEREN
    /// Implementation of the service in the web server is done partially
    /// </summary>
    [ServiceContract(Namespace = "Ixtera.GARVEREN.Settings")]
    public interface ISettingService
    {
        [OperationContract(), FaultContract(typeof(ServiceExceptionDetail))]
        DataResponse Save(SettingInfo settingInfo);

        /// <summary>
        /// Read returns the stored SettingInfo inside a generic DataResponse, while Save and Delete
        /// return a plain DataResponse.
        /// </summary>
        [OperationContract(), FaultContract(typeof(ServiceExceptionDetail))]
        DataResponse<SettingInfo> Read(SettingInfo settingInfo);

        [OperationContract(), FaultContract(typeof(ServiceExceptionDetail))]
        DataResponse Delete(SettingInfo settingInfo);
    }
}
